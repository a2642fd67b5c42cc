/*
 * An external app: its Guid, description, title and configuration.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using System;
  using System.Runtime.Serialization;

  [DataContract]
  public class VellabexExternalAppViewModel
  {
    [DataMember]
    public Guid ExternalAppID { get; set; }

    [DataMember]
    public string Description { get; set; }

    [DataMember]
    public string Title { get; set; }

    [DataMember]
    public VellabexExternalAppConfigurationViewModel Configuration { get; set; }

    #region Constructors
    public VellabexExternalAppViewModel()
    {
      Description = Title = string.Empty;
      // The default is the plain base type, which has no members; settings need one of its known
      // subclasses to be assigned.
      Configuration = new VellabexExternalAppConfigurationViewModel();
    }
    #endregion
  }
}
