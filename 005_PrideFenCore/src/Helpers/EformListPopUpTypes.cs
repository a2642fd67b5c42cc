/*
 * Eform list pop-up kinds. None is 1, so the rest run from 2 to 6 and the default value 0 matches
 * no member.
 */
namespace PrideFen.Core.Helpers
{
    public enum EformListPopUpTypes
    {
        None = 1,
        NewOperations,
        NewAppVersion,
        SimpleText,
        NewEForm,
        AdvancedPushUploadFinished
    }
}
