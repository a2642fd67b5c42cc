/*
 * Builds the submission record for one field group by copying its page and title and wrapping each
 * template field in a TemplateFieldSubmission. The converting constructor leaves Validation null.
 */
using System;
using System.Collections.Generic;
using PrideFen.Core.Models.EForms.FieldGroups;
using PrideFen.Core.Models.EForms.Submission;
using PrideFen.Core.Models.EForms.Validations;

namespace PrideFen.Core.Models.EForms.Submission
{
	public class FieldGroupSubmission
	{
		public List<TemplateFieldSubmission> FieldTemplates;
		public List<ValidationConfiguration> Validation;
		public Int32 Page;
		public String Title;
		public FieldGroupSubmission() { }
		public FieldGroupSubmission(FieldGroup fieldGroup)
		{
			Page = fieldGroup.Page;
			Title = fieldGroup.Title;
			FieldTemplates = new List<TemplateFieldSubmission>();
			// A null TemplateFields on the source group throws here.
			foreach (var item in fieldGroup.TemplateFields)
			{
				FieldTemplates.Add(new TemplateFieldSubmission(item));
			}
		}
	}
}
