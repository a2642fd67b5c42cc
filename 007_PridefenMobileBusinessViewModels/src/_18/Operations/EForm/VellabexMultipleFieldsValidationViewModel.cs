using System.Collections.Generic;
using System.Runtime.Serialization;
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using Pridefen.Mobile.Business.ViewModels.Versions._18.DomainEntities;
using Newtonsoft.Json;

namespace Pridefen.Mobile.Business.ViewModels.Versions._18.Operations.EForm
{
    /// <summary>
    /// The abstract base lists every concrete subtype so polymorphic lists of validations can be
    /// deserialized.
    /// </summary>
    [KnownType(typeof(VellabexMultipleFieldsExternalValidationViewModel))]
    [KnownType(typeof(VellabexMultipleFieldsLogicalValidationViewModel))]
    [KnownType(typeof(VellabexMultipleFieldsPopulateExternalValidationViewModel))]
    [DataContract]
    public abstract class VellabexMultipleFieldsValidationViewModel
    {
        public VellabexMultipleFieldsValidationViewModel()
        { }
    }

    /// <summary>
    /// Validacao em multiplos campos utilizando um servico externo
    /// O servico externo é enviado uma requisicao REST utilizando a classe <see cref="VellabexMultipleFieldsExternalValidationViewModel"/>
    /// E espera um resultado no formato da classe <see cref="VellabexMultipleFieldsExternalValidationResultViewModel"/>
    /// Essa classe utilizada para enviar uma requisicao para um servico para validar em conjunto um grupo de campos
    /// A mesma pode ser utilizada para enviar mensagens de "alerta" no caso de warnings
    /// O campo WaitForResponse é utilizado para definir se é para executar de forma assincrona, caso 
    /// seja true espera o retorno do serviço externo antes de dar prosseguimeno no fluxo da aplicação
    /// </summary>
    [KnownType(typeof(VellabexMultipleFieldsPopulateExternalValidationViewModel))]
    [DataContract]
    public class VellabexMultipleFieldsExternalValidationViewModel : VellabexMultipleFieldsValidationViewModel
    {
        /// <summary>
        /// Fields are referred to by TemplateFieldID integers.
        /// </summary>
        [DataMember]
        public IList<int> FieldsToValidate { get; set; }

        [DataMember]
        public VellabexEndPointViewModel ValidationEndpoint { get; set; }

        [DataMember]
        public ValidationTriggerEventViewModel ValidateOnEvent { get; set; }

        /// <summary>
        /// When false the flow goes on without waiting for the external reply.
        /// </summary>
        [DataMember]
        public bool WaitForResponse { get; set; }

        [DataMember]
        public IList<string> WarningMessages { get; set; }

        /// <summary>
        /// This constructor leaves WarningMessages null; only the other constructors create an
        /// empty list.
        /// </summary>
        public VellabexMultipleFieldsExternalValidationViewModel()
        { }

        /// <summary>
        /// WaitForResponse stays false with this overload.
        /// </summary>
        public VellabexMultipleFieldsExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, ValidationTriggerEventViewModel pValidateOnEvent)
        {
            FieldsToValidate = pFieldsToValidate;
            ValidationEndpoint = pValidationEndpoint;
            ValidateOnEvent = pValidateOnEvent;
            WarningMessages = new List<string>();
        }

        /// <summary>
        /// Same as the overload above, with an explicit wait flag.
        /// </summary>
        public VellabexMultipleFieldsExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, ValidationTriggerEventViewModel pValidateOnEvent, bool pWaitForResponse)
        {
            FieldsToValidate = pFieldsToValidate;
            ValidationEndpoint = pValidationEndpoint;
            ValidateOnEvent = pValidateOnEvent;
            WaitForResponse = pWaitForResponse;
            WarningMessages = new List<string>();
        }
    }
    /// <summary>
    /// Validacao externa a aplicação, mesma regra da classe <see cref="VellabexMultipleFieldsExternalValidationViewModel"/>
    /// Entretanto permite que os campos a serem modificados por esse comando sejam populados
    /// </summary>
    [DataContract]
    public class VellabexMultipleFieldsPopulateExternalValidationViewModel : VellabexMultipleFieldsExternalValidationViewModel
    {
        /// <summary>
        /// The IDs of the fields that the reply may fill, as opposed to the fields that are only
        /// checked.
        /// </summary>
        [DataMember]
        public IList<int> FieldsToPopulate { get; set; }

        public VellabexMultipleFieldsPopulateExternalValidationViewModel()
        { }

        /// <summary>
        /// The base constructor runs first, so WarningMessages is already an empty list here.
        /// </summary>
        public VellabexMultipleFieldsPopulateExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, ValidationTriggerEventViewModel pValidateOnEvent, List<int> pFieldsToPopulate)
            : base(pFieldsToValidate, pValidationEndpoint, pValidateOnEvent)
        {
            FieldsToPopulate = pFieldsToPopulate;
        }

        public VellabexMultipleFieldsPopulateExternalValidationViewModel(List<int> pFieldsToValidate, VellabexEndPointViewModel pValidationEndpoint, ValidationTriggerEventViewModel pValidateOnEvent, bool pWaitForResponse, List<int> pFieldsToPopulate)
            : base(pFieldsToValidate, pValidationEndpoint, pValidateOnEvent, pWaitForResponse)
        {
            FieldsToPopulate = pFieldsToPopulate;
        }
    }
    /// <summary>
    /// Marker base type for the triggers; PageChangeEventViewModel is its only known subtype.
    /// </summary>
    [KnownType(typeof(PageChangeEventViewModel))]
    [DataContract]
    public class ValidationTriggerEventViewModel { }

    /// <summary>
    /// Mapeia um campo do eForm para um campo do serviço externo
    /// </summary>
    [DataContract]
    public class VellabexFieldMapperViewModel
    {
        [DataMember]
        public int PridefenFieldId { get; set; }

        /// <summary>
        /// ExternalFieldIdViewModel is used as given; its shape is not defined in this file.
        /// </summary>
        [DataMember]
        public ExternalFieldIdViewModel ExternalFieldId { get; set; }

        public VellabexFieldMapperViewModel(int pPridefenFieldId, ExternalFieldIdViewModel pExternalFieldId)
        {
            PridefenFieldId = pPridefenFieldId;
            ExternalFieldId = pExternalFieldId;
        }
    }

    /// <summary>
    /// Confiugura para ser um evento de change de pagina, quando visto na tela de VellabexExternalMultipleFieldsValidationViewModel
    /// Realiza uma chamada na externa a cada mudanca de "fim" de campo, nao é recomendado utilizar para cada "tecla" como funciona o evento
    /// </summary>
    [DataContract]
    public class PageChangeEventViewModel : ValidationTriggerEventViewModel
    {
        [DataMember]
        public int PageToTrigger { get; set; }

        /// <summary>
        /// The only constructor needs the page number.
        /// </summary>
        public PageChangeEventViewModel(int pPageToTrigger)
        {
            PageToTrigger = pPageToTrigger;
        }
    }

    /// <summary>
    /// Validacao lógica entre multiplos campos
    ///  
    /// Essa classe foi utilizada para validar se um campo é menor ou igual á um campo do tipo data
    /// </summary>
    [DataContract]
    public class VellabexMultipleFieldsLogicalValidationViewModel : VellabexMultipleFieldsValidationViewModel
    {
        [DataMember]
        public int ID1 { get; set; }
        [DataMember]
        public int ID2 { get; set; }
        [DataMember]
        public ValidationOperations Operation { get; set; }
        [DataMember]
        public string Message { get; set; }
    }
}
