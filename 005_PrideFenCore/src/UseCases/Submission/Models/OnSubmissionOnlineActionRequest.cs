/*
 * Carries the data for an online submission action: the endpoint to call, the field data to
 * validate, the field data to populate and an environment.
 */
using System;
using System.Collections.Generic;
using PrideFen.Core.Models;
using PrideFen.Core.Gateways.Models;

namespace PrideFen.Core.UseCases.Submission.Models
{
	public class OnSubmissionOnlineActionRequest
	{
		public EndPoint EndPoint { get; set; }
		public List<FieldsData> FieldsToValidateData { get; set; }
		public List<FieldsData> FieldsToPopulateData { get; set; }
		public PrideFen.Core.Models.Environment Environment { get; set; }

		/// <summary>
		/// Environment may be left out here, because OnSubmissionOnlineActionUseCase overwrites it
		/// with the current environment before calling the gateway.
		/// </summary>
		public OnSubmissionOnlineActionRequest(EndPoint endPoint, List<FieldsData> fieldsToValidateData, List<FieldsData> fieldsToPopulateData, PrideFen.Core.Models.Environment environment = null)
		{
			EndPoint = endPoint;
			FieldsToValidateData = fieldsToValidateData;
			FieldsToPopulateData = fieldsToPopulateData;
			Environment = environment;
		}
	}
}
