/*
 * One document field with one or more string values. Both public constructors first run the
 * private one, which creates an empty Values list. The single-value constructor then appends to
 * that list. The list constructor replaces it with the caller's list, which may be null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Pridefen.Mobile.Business.ViewModels.Versions._122.DomainEntities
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
        /// Not a data member. It returns the first value, or null when the list is empty, and
        /// throws if Values has been set to null.
        /// </summary>
        public string Value
        {
            get
            {
                return Values.FirstOrDefault();
            }
        }



        private VellabexDocumentDataMobile()
        {
            Values = new List<string>();
        }

        public VellabexDocumentDataMobile(int pFieldId, string pLabel, string pValue)
            : this()
        {
            FieldId = pFieldId;
            Label = pLabel;
            AddValue(pValue);
        }

        public VellabexDocumentDataMobile(int pFieldId, string pLabel, List<string> pValues)
            : this()
        {
            FieldId = pFieldId;
            Label = pLabel;
            Values = pValues;
        }

        public void AddValue(string pValue)
        {
            // Rebuilds the list when the list constructor or the setter has left it null, so
            // adding never fails on null.
            if (Values == null)
            {
                Values = new List<string>();
            }

            Values.Add(pValue);
        }
    }
}
