using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PrideFen.Core.Models.EForms.Submission
{
	/// <summary>
	/// The submitted form, written as DATA.json into the zip that is uploaded: which form and
	/// process it is, the app version that filled it and every page with its field values.
	/// </summary>
	[DataContract]
	public class EFormSubmission
	{
		[DataMember]
		public String ID;
		[DataMember]
		public String Name;
		[DataMember]
		public String Description;
		[DataMember]
		public String ProcessId;
		[DataMember]
		public String DocumentId;
		[DataMember]
		public String AppVersion;
		[DataMember]
		public List<FieldGroupSubmission> FieldGroups;

		/// <summary>
		/// A form without pages gives an empty list.
		/// </summary>
		public EFormSubmission(EForm eform, String appVersion)
		{
			ID = eform.ID;
			Name = eform.Name;
			Description = eform.Description;
			ProcessId = eform.ProcessId;
			DocumentId = eform.DocumentId;
			AppVersion = appVersion;
			FieldGroups = new List<FieldGroupSubmission>();
			if (eform.FieldGroups != null)
			{
				foreach (var item in eform.FieldGroups)
				{
					FieldGroups.Add(new FieldGroupSubmission(item));
				}
			}
		}
	}
}
