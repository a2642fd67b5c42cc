/*
 * Copies the fields of a parsed machine-readable zone into form inputs and records whether the
 * requested check digits held. HandleMrz walks FieldsToMap, picks each MRZ element by its key and
 * writes it to the input found by id. For validated elements, a failed check digit clears the
 * input and sets the shortcut's IsValidCheckDigits to false, while a passing one is announced
 * through the MvvmLight Messenger. When the walk ends HandleMrz sets SucessfullMRZCapture, and
 * RollbackMRZReadingAffect, the undo step, acts only while that flag is false. The Shortcut stored
 * by the first constructor is the state both methods share with the form.
 */
using PrideFen.Core.Helpers.MrzReader.MrzTypes;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm;
using System;
using System.Collections.Generic;
using Pridefen.Mobile.Business.ViewModels.Enumerators;
using GalaSoft.MvvmLight.Messaging;

namespace PrideFen.Core.Forms.FormInputs.FormComponents
{
    public class MrzReaderComponent
    {
        public delegate void ValueChanged(string v); 
        /// <summary>
        /// Raised by the Value setter on every assignment.
        /// </summary>
        public event ValueChanged ValueChangedEvent;  
        /// <summary>
        /// Builds from a shortcut and template; IsValidCheckDigits starts true here and is lowered
        /// by a failed check digit or by RollbackMRZReadingAffect.
        /// </summary>
        public MrzReaderComponent(Shortcut shortcut, FieldTemplate fieldTemplate) : this(fieldTemplate.Title, shortcut.FieldsToMap, shortcut.FieldsToValidate, fieldTemplate.MaxElements, fieldTemplate.SeparationToken)
        {
            // The chained constructor took the maps from the shortcut but the title, element count
            // and token from the template; only this constructor stores the shortcut that
            // HandleMrz and RollbackMRZReadingAffect update.
            _shortcut = shortcut;
            _fieldTemplate = fieldTemplate;
            _shortcut.IsValidCheckDigits = true;
        }

        /// <summary>
        /// Stores only the settings; the shortcut that receives IsValidCheckDigits is set only by
        /// the constructor above.
        /// </summary>
        public MrzReaderComponent(string title, Dictionary<string, int> fieldsToMap, Dictionary<string, bool> fieldsToValidate, int maxElements, string separationtoken)
        {
            Title = title;
            FieldsToMap = fieldsToMap;
            FieldsToValidate = fieldsToValidate;
            MaxElements = maxElements;
            SeparationToken = separationtoken;
        }

        private string _value;

        public string Title { get; set; }
        /// <summary>
        /// Maps an MRZ element name such as DOC_NUMBER or OPT_1 to an input template id; 0 means
        /// not mapped.
        /// </summary>
        public Dictionary<string, int> FieldsToMap { get; private set; }
        /// <summary>
        /// Element names whose check digit must pass before the value is written; HandleMrz
        /// consults it only for DOC_NUMBER, DATE_BIRTH, DATE_EXPIRE and PERS_NUMBER.
        /// </summary>
        public Dictionary<string, bool> FieldsToValidate { get; private set; }
        public int MaxElements { get; private set; }
        public string SeparationToken { get; private set; }
        public string Value { get { return _value; } set
            {
                _value = value;
                if (ValueChangedEvent != null) ValueChangedEvent(_value);
            }
        }

        /// <summary>
        /// True once HandleMrz has walked the mapping; RollbackMRZReadingAffect does nothing while
        /// it is set.
        /// </summary>
        private bool _sucessfullMRZCapture;

        private FieldTemplate _fieldTemplate;

        private Shortcut _shortcut;

        public PrideFen.Core.Models.EForms.FieldGroups.Fields.FieldSource SourceFormat { get; set; }

        public bool SucessfullMRZCapture
        {
            get
            {
                return _sucessfullMRZCapture;

            }
            set
            {
                _sucessfullMRZCapture = value;
            }
        }

        /// <summary>
        /// Format-specific keys cast pData to the concrete MRZ type named by format.name and write
        /// nothing for formats they do not list.
        /// </summary>
        public void HandleMrz(Mrz pData)
        {
            if (FieldsToMap == null )
                return;
            foreach (var item in FieldsToMap)
            {
                // Errors are caught per entry, so a missing template or a failed cast skips only
                // that field.
                try
                {
                    // The lookup runs before the 0 test, but an unmapped id is skipped before any
                    // write.
                    var inputTemplate = InputGroup.GetInputTemplateWithId(item.Value);

                    if (item.Value == 0)
                        continue;

                    switch (item.Key)
                    {
                        case "DOC_TYPE":
                            inputTemplate.SetValues(pData.docCode.ToString());
                            break;
                        case "DOC_TYPE_TOSTR":
                            inputTemplate.SetValues(pData.docCode.ToString());
                            break;
                        case "DOC_SUBTYPE":
                            var docSubtype = pData.code2;
                            inputTemplate.SetValues(docSubtype);
                            break;
                        case "COUNTRY":
                            inputTemplate.SetValues(pData.getIssuingCountryShort());
                            break;
                        case "COUNTRY_TOSTR":
                            inputTemplate.SetValues(pData.issuingCountry);
                            break;
                        case "DOC_NUMBER":
                            var validatedDocNumber = false;
                            // When validation is on and the first check digit fails, three things
                            // happen. The input is cleared, the shortcut is flagged, and the break
                            // leaves the switch before the document number is written. When the
                            // digit passes, a message naming this input is sent before the write.
                            if (FieldsToValidate.TryGetValue(item.Key, out validatedDocNumber) && validatedDocNumber)
                            {
                                if (!pData.isCheckDigit1Valid)
                                {

                                    _shortcut.IsValidCheckDigits = false;
                                    inputTemplate.SetValues("");
                                    break;
                                }
                                // Broadcasts a one-item list naming this input id and the Values
                                // property to any recipient registered on Messenger.Default for
                                // that list type.
                                Messenger.Default.Send(new List<VellabexComboValueAffectedFieldViewModel>() { new VellabexComboValueAffectedFieldViewModel(item.Value, TemplateFieldProperty.Values, true) });
                                
                            }
                            inputTemplate.SetValues(pData.docNumber);
                            break;
                        case "DATE_BIRTH":
                            var validatedBirthday = false;
                            // Same validate, clear or notify sequence as DOC_NUMBER, using the
                            // second check digit.
                            if (FieldsToValidate.TryGetValue(item.Key, out validatedBirthday) && validatedBirthday)
                            {
                                if (!pData.isCheckDigit2Valid)
                                {

                                    _shortcut.IsValidCheckDigits = false;
                                    inputTemplate.SetValues("");
                                    break;
                                }
                                Messenger.Default.Send(new List<VellabexComboValueAffectedFieldViewModel>() { new VellabexComboValueAffectedFieldViewModel(item.Value, TemplateFieldProperty.Values, true) });
                                
                            }
                            // Dates are written day/month/year, so a birth date of 15 January 1980
                            // becomes 15/01/1980.
                            inputTemplate.SetValues(pData.dateBirth.getDateTime().ToString("dd/MM/yyyy"));
                            break;
                        case "SEX":
                            inputTemplate.SetValues(pData.getSex().getSexValue().ToString());
                            break;
                        case "SEX_TOSTR":
                            inputTemplate.SetValues(pData.getSex().ToString());
                            break;
                        case "DATE_EXPIRE":

                            var validatedExpirationDate = false;
                            // Same sequence again with the third check digit.
                            if (FieldsToValidate.TryGetValue(item.Key, out validatedExpirationDate) && validatedExpirationDate)                                
                            {
                                if (!pData.isCheckDigit3Valid)
                                {

                                    _shortcut.IsValidCheckDigits = false;
                                    inputTemplate.SetValues("");
                                    break;
                                }
                                Messenger.Default.Send(new List<VellabexComboValueAffectedFieldViewModel>() { new VellabexComboValueAffectedFieldViewModel(item.Value, TemplateFieldProperty.Values, true) });
                                
                            }
                            inputTemplate.SetValues(pData.expirationDate.getDateTime().ToString("dd/MM/yyyy"));
                            break;
                        case "NATIONALITY":
                            inputTemplate.SetValues(pData.nationality);
                            break;
                        case "NAME":
                            inputTemplate.SetValues(pData.nameComplete);
                            break;
                        case "FIRST_NAME":
                            inputTemplate.SetValues(pData.givenNames);
                            break;
                        case "LAST_NAME":
                            inputTemplate.SetValues(pData.surname);
                            break;
                        case "PERS_NUMBER":
                            // The personal number is read only for TD3; other formats write
                            // nothing.
                            switch (pData.format.name)
                            {
                                case "TD3":
                                    var validatedPersNumber = false;
                                    if (FieldsToValidate.TryGetValue(item.Key, out validatedPersNumber) && validatedPersNumber)
                                    {
                                        if (!((MRZ_TD3)pData).isCheckDigit4Valid)
                                        {

                                            _shortcut.IsValidCheckDigits = false;
                                            inputTemplate.SetValues("");
                                            // This break leaves only the format switch, so the
                                            // personal number is not written and control reaches
                                            // the outer break below.
                                            break;
                                        }
                                        Messenger.Default.Send(new List<VellabexComboValueAffectedFieldViewModel>() { new VellabexComboValueAffectedFieldViewModel(item.Value, TemplateFieldProperty.Values, true) });
                                        
                                    }
                                    inputTemplate.SetValues(((MRZ_TD3)pData).personalNumber);
                                    break;
                            }
                            break;
                        case "OPT_1":
                            // TD1 and TD2 expose optionalElements, the visa formats expose
                            // optional, and any other format writes nothing.
                            switch (pData.format.name)
                            {
                                case "TD1":
                                    inputTemplate.SetValues(((MRZ_TD1)pData).optionalElements);
                                    break;
                                case "TD2":
                                    inputTemplate.SetValues(((MRZ_TD2)pData).optionalElements);
                                    break;    
                                case "MRV_A":
                                    inputTemplate.SetValues(((MRZ_MRV_A)pData).optional);
                                    break;
                                case "MRV_B":
                                    inputTemplate.SetValues(((MRZ_MRV_B)pData).optional);
                                    break;
                            }
                            break;
                        case "OPT_2":
                            // Only TD1 carries a second optional field.
                            switch (pData.format.name)
                            {
                                case "TD1":
                                    inputTemplate.SetValues(((MRZ_TD1)pData).optional);
                                    break;
                             }
                             break;
                        // The check-digit keys write the digit itself, whether or not it is valid.
                        case "CheckDigit1":
                            inputTemplate.SetValues(pData.checkDigit1.ToString());
                            break;
                        case "CheckDigit2":
                            inputTemplate.SetValues(pData.checkDigit2.ToString());
                            break;
                        case "CheckDigit3":
                            inputTemplate.SetValues(pData.checkDigit3.ToString());
                            break;
                        case "CheckDigit4":
                            switch (pData.format.name)
                            {
                                case "TD3":
                                    inputTemplate.SetValues(((MRZ_TD3)pData).checkDigit4.ToString());
                                    break;
                            }
                            break;
                        case "CheckCompositionDigit":
                            switch (pData.format.name)
                            {
                                case "TD1":
                                    inputTemplate.SetValues(((MRZ_TD1)pData).compositeCheckDigit.ToString());
                                    break;
                                case "TD2":
                                    inputTemplate.SetValues(((MRZ_TD2)pData).compositeCheckDigit.ToString());
                                    break;
                                case "MRV_A":
                                    inputTemplate.SetValues(((MRZ_TD3)pData).compositeCheckDigit.ToString());
                                    break;
                            }
                            break;
                        // Any key not listed above, such as a custom one, receives the whole raw
                        // Value text rather than an MRZ element.
                        default:
                            // if component has a single value, it can also be set manually
                            if (inputTemplate != null)
                                inputTemplate.SetValues(Value);                       

                            break;


                    }
                }               
                catch (Exception e)
                {

                }

            }

            // Set even when some check digits failed; it records that the mapping was applied,
            // which makes a later rollback a no-op.
            SucessfullMRZCapture = true;

        }

        /// <summary>
        /// Undoes a capture that did not complete by clearing every mapped input and resetting the
        /// shortcut's check-digit flag.
        /// </summary>
        public void RollbackMRZReadingAffect()
        {
            if (SucessfullMRZCapture)
                return;
            // A null FieldsToMap is treated as empty here.
            foreach (var item in FieldsToMap ?? new Dictionary<string, int>())
            {
                try
                {
                    var inputTemplate = InputGroup.GetInputTemplateWithId(item.Value);
                    // Clears by nulling Values rather than writing an empty string through
                    // SetValues; a failed lookup is swallowed per field.
                    inputTemplate.Values = null;
                }
                catch (Exception e)
                {              
                }

            }

            // A null or empty FieldsToValidate makes the lifted comparison false, so the flag
            // becomes true; one or more entries set it false, whatever their bool values.
            if(FieldsToValidate?.Count > 0)
            _shortcut.IsValidCheckDigits = false;
            else
                _shortcut.IsValidCheckDigits = true;
            SucessfullMRZCapture = false;
        }
    }
}
