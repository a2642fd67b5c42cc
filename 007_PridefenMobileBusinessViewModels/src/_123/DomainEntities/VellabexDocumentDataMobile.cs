/*
 * One document field with an integer id, a label and a list of values; Value exposes the first
 * entry. Both public constructors run the private one first, so Values starts as an empty list.
 * The single-value constructor then appends through AddValue, while the list constructor replaces
 * the list with the caller's.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities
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
        /// Returns null when Values is empty.
        /// </summary>
        public string Value => Values.FirstOrDefault();

        private VellabexDocumentDataMobile()
        {
            Values = new List<string>();
        }

        public VellabexDocumentDataMobile(int pFieldId, string pLabel, string pValue)
            : this()
        {
            FieldId = pFieldId;
            Label = pLabel;
            // A null pValue is still added, which gives a one-element list holding null.
            AddValue(pValue);
        }

        public VellabexDocumentDataMobile(int pFieldId, string pLabel, List<string> pValues)
            : this()
        {
            FieldId = pFieldId;
            Label = pLabel;
            // The caller's list is kept by reference, not copied, and may be null. AddValue
            // recreates a list in that case.
            Values = pValues;
        }

        public void AddValue(string pValue)
        {
            // Deserialization skips constructors, so Values can be null here even though every
            // constructor sets it. A null list is replaced before the value is added.
            if (Values == null)
                Values = new List<string>();

            Values.Add(pValue);
        }
    }
}
