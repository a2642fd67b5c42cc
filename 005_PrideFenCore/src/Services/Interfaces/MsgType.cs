/*
 * Lists ten message kinds; with no explicit values, Error is 0 and ValidationError is 9.
 */
namespace PrideFen.Core.Services.Interfaces
{
    /// <summary>
    /// Msg type.
    /// </summary>
    public enum MsgType
    {

        Error,
        Success,
        Warning,
        Normal,
        HelpDesk,
        Info,
        UpdateVersion,
        Help,
        Question,
        ValidationError

    };

}
