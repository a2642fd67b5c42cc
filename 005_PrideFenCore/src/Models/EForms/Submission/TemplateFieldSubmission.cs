using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;

namespace PrideFen.Core.Models.EForms.Submission
{
	/// <summary>
	/// What is submitted for one field: its identity and the values the user entered. Images
	/// lists the names of the field's image files, which travel in the same zip.
	/// </summary>
	[DataContract]
	public class TemplateFieldSubmission
	{
		[DataMember]
		public Int32 TemplateFieldID;
		[DataMember]
		public String Title;
		[DataMember]
		public String Keyword;
		[DataMember]
		public List<String> Values;
		[DataMember]
		public FieldType FieldType;
		[DataMember]
		public FieldSource FieldSource;
		[DataMember]
		public Boolean Hidden;
		[DataMember]
		public Boolean ReadOnly;
		[DataMember]
		public Boolean Mandatory;
		[DataMember]
		public Boolean UseInLog;
		[DataMember]
		public List<String> Images;

		/// <summary>
		/// Copies the field's values, so later edits of the form do not change the submission.
		/// Values stays null when the field has none.
		/// </summary>
		public TemplateFieldSubmission(FieldTemplate fieldTemplate)
		{
			TemplateFieldID = fieldTemplate.TemplateFieldID;
			Title = fieldTemplate.Title;
			Keyword = fieldTemplate.Keyword;
			Values = fieldTemplate.Values != null ? new List<String>(fieldTemplate.Values) : null;
			FieldType = fieldTemplate.FieldType;
			FieldSource = fieldTemplate.FieldSource;
			Hidden = fieldTemplate.Hidden;
			ReadOnly = fieldTemplate.ReadOnly;
			Mandatory = fieldTemplate.Mandatory;
			UseInLog = fieldTemplate.UseInLog;
			Images = fieldTemplate.Images?.Where(i => i != null && i.Name != null).Select(i => i.Name).ToList() ?? new List<String>();
		}
	}
}
