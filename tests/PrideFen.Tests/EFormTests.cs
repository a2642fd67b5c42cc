/*
 * Builds an EFormViewModel whose dependencies are all Fake proxies and gives it an EForm read from
 * a server-shaped JSON string. The tests then check the inputs that come out and the page check
 * the e-form screen runs. Fill sets four of the five fields and Check runs the check for page 0.
 * The regex, mandatory and multi-field rules each break one page in turn. A serialize round trip
 * and a direct Validate theory cover the configuration classes outside the view model.
 */
using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;
using PrideFen.Core.Models.EForms.Validations;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.UseCases;
using PrideFen.Core.UseCases.Freemium.Models;
using PrideFen.Core.UseCases.Login.Models;
using PrideFen.Core.UseCases.Submission.Models;
using PrideFen.Core.ViewModels;
using Xunit;

namespace PrideFen.Tests
{
    /// <summary>
    /// An e-form as the server sends it, read by the client and checked page by page the way the
    /// e-form screen does before sending.
    /// </summary>
    public class EFormTests
    {
        /// <summary>
        /// Appended to each "__type" value, so that Json.NET picks the concrete validation class.
        /// </summary>
        private const string Ns = ":#Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.EForm";

        /// <summary>
        /// The single quotes are turned into double quotes after concatenation. The five fields
        /// are: a mandatory name, an optional postcode with the regex four digits, dash, three
        /// digits, min, max and a birth date. The one multi-field rule compares field 3 with field
        /// 4, and its Operation 4 is read as ValidationOperations.Smaller.
        /// </summary>
        private static readonly string Json = (@"{
  'ID': 'op1', 'Name': 'Client', 'ProcessId': 'P1',
  'FieldGroups': [ { 'ID': 'g1', 'Page': 0, 'Title': 'Client', 'TemplateFields': [
    { 'TemplateFieldID': 1, 'Title': 'Name', 'Keyword': 'name', 'Mandatory': true, 'MinNumber': 1, 'MaxNumber': 1,
      'FieldType': 3, 'FieldSource': 1 },
    { 'TemplateFieldID': 2, 'Title': 'Postcode', 'Keyword': 'postcode', 'MinNumber': 0, 'MaxNumber': 1,
      'FieldType': 3, 'FieldSource': 1,
      'ValidationRegex': [ { '__type': 'VellabexValidationRegexViewModel" + Ns + @"', 'Regex': '^[0-9]{4}-[0-9]{3}$', 'Message': 'bad postcode' } ] },
    { 'TemplateFieldID': 3, 'Title': 'Min', 'Keyword': 'min', 'MaxNumber': 1, 'FieldType': 2, 'FieldSource': 1 },
    { 'TemplateFieldID': 4, 'Title': 'Max', 'Keyword': 'max', 'MaxNumber': 1, 'FieldType': 2, 'FieldSource': 1 },
    { 'TemplateFieldID': 5, 'Title': 'Born', 'Keyword': 'born', 'MaxNumber': 1, 'FieldType': 4, 'FieldSource': 1 } ] } ],
  'Validations': [ { '__type': 'VellabexMultipleFieldsLogicalValidationViewModel" + Ns + @"', 'ID1': 3, 'ID2': 4, 'Operation': 4,
    'Message': 'min must be smaller than max' } ]
}").Replace('\'', '"');

        /// <summary>
        /// Runs once before any test in the class, so that each run points PRIDEFEN_DEVICE_DATA at
        /// its own new temp folder.
        /// </summary>
        static EFormTests()
        {
            System.Environment.SetEnvironmentVariable("PRIDEFEN_DEVICE_DATA", Path.Combine(Path.GetTempPath(), "pridefen-tests-" + Guid.NewGuid()));
        }

        private static EFormViewModel Open()
        {
            // GetTextFor returns its first argument, so the messages from the JSON come back
            // unchanged and can be asserted as they are. Every other member of the fakes answers
            // with a default value.
            var localization = Fake<ILocalizationService>.Create().On("GetTextFor", a => (string)a[0]);
            var viewModel = new EFormViewModel(Fake<IXNavigationService>.Create().Object, Fake<IXDialogService>.Create().Object,
                Fake<ILocationPlugin>.Create().Object, localization.Object, Fake<IBackgroundService>.Create().Object,
                Fake<IDeviceDataService>.Create().Object, Fake<IPdfService>.Create().Object,
                Fake<IUseCase<LogoutResponse>>.Create().Object,
                Fake<IUseCase<FreemiumReportRequest, FreemiumReportResponse>>.Create().Object,
                Fake<IUseCase<ValidationMultipleFieldsRequest, DataFieldValidationResult>>.Create().Object,
                Fake<IUseCase<ValidationFieldRequest, DataFieldValidationResult>>.Create().Object,
                Fake<IUseCase<OnSubmissionOnlineActionRequest, OnSubmissionOnlineActionResponse>>.Create().Object);
            // Setting EForm is what fills InputGroups, which the tests read next.
            viewModel.EForm = JsonConvert.DeserializeObject<EForm>(Json);
            return viewModel;
        }

        private static InputTemplate Input(EFormViewModel pViewModel, string pKeyword)
        {
            // Single throws unless exactly one input in the first group has the keyword.
            return pViewModel.InputGroups[0].InputTemplates.Single(i => i.FieldTemplate.Keyword == pKeyword);
        }

        private static void Fill(EFormViewModel pViewModel, string pName, string pPostcode, string pMin, string pMax)
        {
            // The birth date is never set, and GoodValuesPass shows that leaving it empty is
            // allowed.
            Input(pViewModel, "name").SetValues(pName);
            Input(pViewModel, "postcode").SetValues(pPostcode);
            Input(pViewModel, "min").SetValues(pMin);
            Input(pViewModel, "max").SetValues(pMax);
        }

        /// <summary>
        /// What the e-form screen does when the user moves on from the first page.
        /// </summary>
        private static GroupFormState Check(EFormViewModel pViewModel)
        {
            // The page's values are set before its errors are processed, and both steps are for
            // page 0 only.
            pViewModel.SetValuesForService(0);
            return pViewModel.ProcessErrorsInPage(0);
        }

        [Fact]
        public void ServerJsonBecomesGroupsOfInputsWithTheirConfigurationClasses()
        {
            var viewModel = Open();

            var group = Assert.Single(viewModel.InputGroups);
            Assert.Equal(5, group.InputTemplates.Count);
            Assert.IsType<TextInput>(Input(viewModel, "name"));
            Assert.IsType<DateInput>(Input(viewModel, "born"));
            var regex = Assert.IsType<VellabexRegexFieldValidationConfiguration>(Input(viewModel, "postcode").FieldTemplate.ValidationRegex.Single());
            Assert.Equal("bad postcode", regex.Message);
            var rule = Assert.IsType<VellabexMultipleFieldLogicValidationConfiguration>(viewModel.EForm.Validations.Single());
            Assert.Equal(ValidationOperations.Smaller, rule.Operation);
        }

        [Fact]
        public void ConfigurationsKeepTheirClassWhenWrittenAndReadAgain()
        {
            // Deserialize, serialize and deserialize again: the second read must still yield the
            // concrete classes, with ID2 still 4.
            var eform = JsonConvert.DeserializeObject<EForm>(JsonConvert.SerializeObject(JsonConvert.DeserializeObject<EForm>(Json)));

            Assert.IsType<VellabexRegexFieldValidationConfiguration>(eform.FieldGroups[0].TemplateFields[1].ValidationRegex.Single());
            Assert.Equal(4, Assert.IsType<VellabexMultipleFieldLogicValidationConfiguration>(eform.Validations.Single()).ID2);
        }

        [Fact]
        public void GoodValuesPass()
        {
            var viewModel = Open();
            // "1000-100" matches the postcode regex and 2 is smaller than 10, so no input may have
            // an error.
            Fill(viewModel, "Ana", "1000-100", "2", "10");

            var state = Check(viewModel);

            Assert.Equal(State.Normal, state.State);
            Assert.All(viewModel.InputGroups[0].InputTemplates, i => Assert.False(i.HasError));
        }

        [Fact]
        public void AnEmptyMandatoryFieldIsAnError()
        {
            var viewModel = Open();
            Fill(viewModel, "", "1000-100", "2", "10");

            var state = Check(viewModel);

            Assert.Equal(State.Error, state.State);
            // Assert.Same checks that the view model points at the very input that is empty, not
            // just an equal one.
            Assert.Same(Input(viewModel, "name"), state.FirstTemplateWithError);
        }

        [Fact]
        public void AValueThatBreaksTheRegexShowsItsMessage()
        {
            var viewModel = Open();
            // "1000" lacks the dash and last three digits, so the regex fails and its own message
            // is shown.
            Fill(viewModel, "Ana", "1000", "2", "10");

            var state = Check(viewModel);

            Assert.Equal(State.Error, state.State);
            Assert.Equal("bad postcode", Input(viewModel, "postcode").ErrorMessage);
        }

        [Fact]
        public void ABrokenMultiFieldRuleMarksThePage()
        {
            var viewModel = Open();
            // 10 is not smaller than 9, so the page state carries the rule's message.
            Fill(viewModel, "Ana", "1000-100", "10", "9");

            var state = Check(viewModel);

            Assert.Equal(State.Error, state.State);
            Assert.Equal("min must be smaller than max", state.Message);
        }

        /// <summary>
        /// The same pair compares differently by type. As numbers, 9 &lt; 10 holds. As text, "9"
        /// sorts after "10", so the rule fails. As dates, 02/01/2020 is read day first, 2 January,
        /// which is before 1 February.
        /// </summary>
        [Theory]
        [InlineData(FieldType.Number, "9", "10", true)]
        [InlineData(FieldType.Text, "9", "10", false)]
        [InlineData(FieldType.Date, "02/01/2020", "01/02/2020", true)]
        public void MultiFieldRulesCompareByTheFieldType(FieldType pType, string pValue1, string pValue2, bool pSmaller)
        {
            var rule = new VellabexMultipleFieldLogicValidationConfiguration { Operation = ValidationOperations.Smaller };

            Assert.Equal(pSmaller, VellabexMultipleFieldLogicValidationConfiguration.Validate(pValue1, pValue2, rule, pType));
        }
    }
}
