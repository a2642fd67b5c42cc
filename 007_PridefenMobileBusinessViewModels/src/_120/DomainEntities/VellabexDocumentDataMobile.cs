/*
 * One field of a mobile document: a field id, a label and a list of values, with Value giving the
 * first of them.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._120.DomainEntities
{
    [DataContract]
    public class VellabexDocumentDataMobile
    {
        /// <summary>
        /// Private; both public constructors chain to it, so Values starts as an empty list.
        /// </summary>
        private VellabexDocumentDataMobile()
        {
            Values = new List<string>();
        }

        public VellabexDocumentDataMobile(int pFieldId, string pLabel, string pValue) : this()
        {
            FieldId = pFieldId;
            Label = pLabel;
            // The single-value constructor adds to that empty list, giving a one-item list, even
            // when the value is null.
            AddValue(pValue);
        }

        public VellabexDocumentDataMobile(int pFieldId, string pLabel, List<string> pValues) : this()
        {
            FieldId = pFieldId;
            Label = pLabel;
            // The caller's list replaces the empty one and is shared by reference; if it is null,
            // AddValue recreates a list on first use.
            Values = pValues;
        }

        [DataMember]
        public int FieldId { get; set; }

        [DataMember]
        public string Label { get; set; }

        [DataMember]
        public List<string> Values { get; set; }

        /// <summary>
        /// Null when Values is empty.
        /// </summary>
        public string Value => Values.FirstOrDefault();

        public void AddValue(string pValue)
        {
            if (Values == null)
            {
                Values = new List<string>();
            }

            Values.Add(pValue);
        }
    }
}
