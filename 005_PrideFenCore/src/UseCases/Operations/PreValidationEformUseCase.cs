/*
 * Decides whether an e-form passes device checks. It rejects a blank operation id, loads the
 * e-form, then fetches the telephony rule; when that rule is unavailable, the check passes.
 * Otherwise the context's IMEI and SIM serial are matched against the authorized devices according
 * to the rule. Success returns true and every failure is thrown, so the response never holds
 * false.
 */
using System;
using System.Threading.Tasks;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Gateways;
using PrideFen.Core.UseCases.Operations.Models;

namespace PrideFen.Core.UseCases.Operations
{
	public class PreValidationEformUseCase : IUseCase<PreValidationEformRequest, PreValidationEformResponse>
	{
		private readonly IOperationGateway _operationGateway;
		private readonly IContextGateway _contextGateway;

		public PreValidationEformUseCase(IOperationGateway pOperationGateway, IContextGateway pContextGateway)
		{
			_operationGateway = pOperationGateway;
			_contextGateway = pContextGateway;
		}

		public async Task<PreValidationEformResponse> ExecuteAsync(PreValidationEformRequest pRequest)
		{
			// Checked before any gateway call, so a blank id never causes a round trip.
			if (string.IsNullOrWhiteSpace(pRequest.OperationId))
			{
				throw new ArgumentException("Operation Id must be a valid value");
			}

			var oResponse = await _operationGateway.GetEformAsync(pRequest.OperationId);

			// The e-form must load without error before device rules are considered; otherwise the
			// gateway's Error is thrown.
			if (Equals(oResponse.Data, null) || oResponse.Error != null)
			{
				throw oResponse.Error;
			}

			var validationResponse = await _operationGateway.GetTelephonyValidations();

			// Missing or failed telephony rules do not block the e-form: validation is skipped and
			// true is returned.
			if (Equals(validationResponse.Data, null) || validationResponse.Error != null)
			{
				return new PreValidationEformResponse(true);
			}

			var context = await _contextGateway.GetContextAsync();
			var tempICCID = string.Empty;
			var tempIMEI = string.Empty;

			context.Data.Miscellaneous.TryGetValue("IMEI_1", out tempIMEI);
			context.Data.Miscellaneous.TryGetValue("SimSerialNumber_1", out tempICCID);

			// Rule values outside these three cases fall through to success.
			switch (validationResponse.Data.Rule)
			{
				case PrideFen.Core.Models.VellabexAuthRule.ICCID:

					var iccidResult = validationResponse.Data.AuthorizedMobileDevices.Find(x => x.Iccid.Equals(tempICCID));

					if (iccidResult == null)
					{
						throw new TelephonyDataValidationException(validationResponse.Data.RuleViolationMessage, validationResponse.Data.HelpDeskNumber);
					}

					break;

				case PrideFen.Core.Models.VellabexAuthRule.IMEI:

					var imeiResult = validationResponse.Data.AuthorizedMobileDevices.Find(x => x.Imei.Equals(tempIMEI));

					if (imeiResult == null)
					{
						throw new TelephonyDataValidationException(validationResponse.Data.RuleViolationMessage, validationResponse.Data.HelpDeskNumber);
					}

					break;

				case PrideFen.Core.Models.VellabexAuthRule.ICCID_IMEI:

					// Both values must match on the same authorized device entry.
					var icciImeidResult = validationResponse.Data.AuthorizedMobileDevices.Find(x => x.Iccid.Equals(tempICCID) && x.Imei.Equals(tempIMEI));

					if (icciImeidResult == null)
					{
						throw new TelephonyDataValidationException(validationResponse.Data.RuleViolationMessage, validationResponse.Data.HelpDeskNumber);
					}

					break;
			}

			return new PreValidationEformResponse(true);
		}
	}
}
