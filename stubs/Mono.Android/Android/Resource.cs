// Stand-in for Android's framework resource ids, Android.Resource (Mono.Android): the ids the app and its layouts name
// (@android:id/home, android.R.layout.simple_spinner_dropdown_item, android.R.string.ok, ...), with Android's values.
namespace Android
{
    public sealed partial class Resource
    {
        public sealed partial class Id
        {
            /// <summary>
            /// Only a subset of the framework ids is declared here. Mono.Android's Resource nested
            /// classes hold many more, so a name that is not listed here fails to compile in this
            /// stub build.
            /// </summary>
            public const int Background = 16908288;     // 0x01020000
            public const int Checkbox = 16908289;
            public const int Content = 16908290;
            public const int Edit = 16908291;
            public const int Empty = 16908292;
            public const int Hint = 16908293;
            public const int Icon = 16908294;
            public const int Icon1 = 16908295;
            public const int Icon2 = 16908296;
            public const int Input = 16908297;
            public const int List = 16908298;
            public const int Message = 16908299;
            public const int Primary = 16908300;
            public const int Progress = 16908301;
            public const int SecondaryProgress = 16908303;
            public const int SelectedIcon = 16908302;
            public const int Summary = 16908304;
            public const int Tabcontent = 16908305;
            public const int Tabhost = 16908306;
            public const int Tabs = 16908307;
            public const int Text1 = 16908308;
            public const int Text2 = 16908309;
            public const int Title = 16908310;
            public const int Toggle = 16908311;
            public const int WidgetFrame = 16908312;
            public const int Button1 = 16908313;
            public const int Button2 = 16908314;
            public const int Button3 = 16908315;
            public const int Custom = 16908331;
            public const int Home = 16908332;                 // 0x0102002c
            public const int Copy = 16908321;
            public const int Paste = 16908322;
            public const int SelectAll = 16908319;
        }

        public sealed partial class Layout
        {
            public const int ActivityListItem = 17367040;    // 0x01090000
            public const int ExpandableListContent = 17367041;
            public const int PreferenceCategory = 17367042;
            public const int SimpleListItem1 = 17367043;
            public const int SimpleListItem2 = 17367044;
            public const int SimpleListItemChecked = 17367045;
            public const int SimpleExpandableListItem1 = 17367046;
            public const int SimpleExpandableListItem2 = 17367047;
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
            public const int SimpleDropDownItem1Line = 17367050;
            public const int SimpleGalleryItem = 17367051;
            public const int TestListItem = 17367052;
            public const int TwoLineListItem = 17367053;
            public const int BrowserLinkContextHeader = 17367054;
            public const int SimpleListItemSingleChoice = 17367055;
            public const int SimpleListItemMultipleChoice = 17367056;
            public const int SelectDialogItem = 17367057;
            public const int SelectDialogSingleChoice = 17367058;
            public const int SelectDialogMultichoice = 17367059;
            public const int SimpleListItemActivated1 = 17367062;
        }

        public sealed partial class String
        {
            public const int Cancel = 17039360;              // 0x01040000
            public const int Copy = 17039361;
            public const int CopyUrl = 17039362;
            public const int Cut = 17039363;
            public const int DefaultTextEncoding = 17039364;
            public const int EmptyPhoneNumber = 17039365;
            public const int HttpAuth = 17039366;
            public const int Yes = 17039379;
            public const int No = 17039369;
            public const int Ok = 17039370;                  // 0x0104000a
            public const int Paste = 17039371;
            public const int SelectAll = 17039373;
            public const int Unknown = 17039374;
            public const int UnknownName = 17039375;
            public const int Untitled = 17039376;
            public const int DialogAlertTitle = 17039380;
        }

        public sealed partial class Color
        {
            public const int DarkerGray = 17170432;          // 0x01060000
            public const int White = 17170443;
            public const int Black = 17170444;
            public const int Transparent = 17170445;
        }

        public sealed partial class Drawable
        {
            public const int IcDialogAlert = 17301543;
            public const int IcDialogInfo = 17301659;
            public const int IcMenuSearch = 17301583;
            public const int IcMenuCamera = 17301559;
            public const int StatNotifyError = 17301624;
        }

        public sealed partial class Style
        {
            public const int ThemeDeviceDefaultLightDialog = 16974130;
            public const int ThemeMaterialLightDialog = 16974393;
        }
    }
}
