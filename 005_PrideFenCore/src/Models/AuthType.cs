/*
 * Authentication schemes, with None as the default value 0.
 */
namespace PrideFen.Core.Models
{
    public enum AuthType
    {
        None,
        Basic,
        NTLM
    }    
}
