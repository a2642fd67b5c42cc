/*
 * Full definition of an e-form. It holds the e-form's identity and text, the field groups with
 * their pages, salt and file-encryption settings, two attached images, a process id, lists of SMS
 * notifications keyed by string, and the endpoint of the concrete operation.
 */
namespace Pridefen.Mobile.Business.ViewModels.Versions._121.Operations.EForm
{
  using DomainEntities;

  using Operations.Sms;

  using System;
  using System.Collections.Generic;
  using System.Runtime.Serialization;

  [DataContract]
  public class VellabexEformViewModel
  {
    #region Properties

    [DataMember]
    public string ID { get; set; }

    [DataMember]
    public string Name { get; set; }

    [DataMember]
    public string Description { get; set; }

    [DataMember]
    public IList<VellabexFieldGroupViewModel> FieldGroups { get; set; }

    [DataMember]
    public bool EnableSaltMAC { get; set; }

    [DataMember]
    public bool EnableSaltSteganography { get; set; }

    [DataMember]
    public string SaltMAC { get; set; }

    [DataMember]
    public string SaltSteganography { get; set; }

    [DataMember]
    public bool EnableEncryptionFile { get; set; }

    [DataMember]
    public string EncryptionFilePublicKey { get; set; }
    
    [DataMember]
    public VellabexImageViewModel AcceptanceTerms { get; set; }

    [DataMember]
    public VellabexImageViewModel FormTemplate { get; set; }
    
    /// <summary>
    /// EmitDefaultValue=false leaves ProcessId out of the output when it is Guid.Empty, and a
    /// reader then gets Guid.Empty back.
    /// </summary>
    [DataMember(EmitDefaultValue = false)]
    public Guid ProcessId { get; set; }

    /// <summary>
    /// Each key maps to its own list of notifications, so one key can carry several SMS messages.
    /// </summary>
    [DataMember]
    public Dictionary<string, List<VellabexSMSNotificationViewModel>> Connections { get; set; }

    [DataMember]
    public VellabexEndPointViewModel ConcreteOperationEndPoint { get; set; }
    #endregion Properties

    #region Constructors
    public VellabexEformViewModel()
    {
      // The three strings start empty rather than null. FieldGroups, the images and the endpoint
      // get no default and stay null.
      Name = Description = ID = string.Empty;
      Connections = new Dictionary<string, List<VellabexSMSNotificationViewModel>>();
    }
    #endregion Constructors
  }
}
