/*
 * One field of a mobile document: a numeric field id, a label and a list of string values. Value
 * exposes the first entry for single-value use, and AddValue appends to the list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._121.DomainEntities
{
    [DataContract]
    public class VellabexDocumentDataMobile
    {
        [DataMember]
        public int FieldId { get; set; }

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public List<string> Values { get; set; }

        /// <summary>
        /// This is not a data member, so it is never serialized. With Values ["A","B"] it returns
        /// "A", and with an empty list it returns null. It throws if Values is null.
        /// </summary>
        public string Value => Values.FirstOrDefault();

        /// <summary>
        /// DataContractSerializer does not run this constructor, so Values can be null after
        /// deserialization if the payload omits it.
        /// </summary>
        private VellabexDocumentDataMobile()
        {
            Values = new List<string>();
        }
        
        public VellabexDocumentDataMobile(int pFieldId, string pLabel, string pValue) : this()
        {
            FieldId = pFieldId;
            Label = pLabel;
            AddValue(pValue);
        }

        public VellabexDocumentDataMobile(int pFieldId, string pLabel, List<string> pValues) : this()
        {
            FieldId = pFieldId;
            Label = pLabel;
            // This replaces the empty list from this() with the caller's list reference, which may
            // be null, so later AddValue calls change the caller's list.
            Values = pValues;
        }

        public void AddValue(string pValue)
        {
            // This guards against Values being nulled by the list constructor, the setter or
            // deserialization.
            if (Values == null)
            {
                Values = new List<string>();
            }

            Values.Add(pValue);
        }
    }
}
