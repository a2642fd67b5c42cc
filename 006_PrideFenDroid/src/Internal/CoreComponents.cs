/*
 * Maps each core use case interface to its implementing class in the MvvmLight SimpleIoc default
 * container, so other code can ask for a use case by its closed IUseCase type alone. The generic
 * arguments act as the lookup key. A one-argument IUseCase<TResponse> takes no request, while a
 * two-argument IUseCase<TRequest, TResponse> is picked by both types together. Registering only
 * records the mapping. SimpleIoc builds an instance when one is first requested and fills its
 * constructor parameters from the same container, so anything those parameters need has to be
 * registered before a use case is resolved, not before this method runs.
 */
using GalaSoft.MvvmLight.Ioc;
using PrideFen.Core.Entities.Progress;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.UseCases;
using PrideFen.Core.UseCases.BestPractices;
using PrideFen.Core.UseCases.BestPractices.Models;
using PrideFen.Core.UseCases.Configurations;
using PrideFen.Core.UseCases.Configurations.Model;
using PrideFen.Core.UseCases.Environment;
using PrideFen.Core.UseCases.Environment.Model;
using PrideFen.Core.UseCases.Freemium;
using PrideFen.Core.UseCases.Freemium.Models;
using PrideFen.Core.UseCases.History;
using PrideFen.Core.UseCases.History.Models;
using PrideFen.Core.UseCases.Login;
using PrideFen.Core.UseCases.Login.Models;
using PrideFen.Core.UseCases.Notifications;
using PrideFen.Core.UseCases.Notifications.Models;
using PrideFen.Core.UseCases.Operations;
using PrideFen.Core.UseCases.Operations.Models;
using PrideFen.Core.UseCases.Submission;
using PrideFen.Core.UseCases.Submission.Models;

namespace PrideFen.Droid.Internal
{
    public class CoreComponents
    {
        /// <summary>
        /// Call this before any of these use cases is requested from SimpleIoc.Default, because
        /// until then the container has no mapping for their interfaces.
        /// </summary>
        public static void RegisterUseCases()
        {
            //GetEnvironment
            SimpleIoc.Default.Register<IUseCase<EnvironmentResponse>, GetEnvironmentUseCase>();

            //Login
            SimpleIoc.Default.Register<IUseCase<BasicLoginRequest, LoginResponse>, BasicLoginUseCase>();
            // The three login use cases share LoginResponse and differ only in their request type,
            // which is what lets the container tell them apart.
            SimpleIoc.Default.Register<IUseCase<TokenLoginRequest, LoginResponse>, TokenLoginUseCase>();
            SimpleIoc.Default.Register<IUseCase<ProviderLoginRequest, LoginResponse>, ProviderLoginUseCase>();
            // With no request type, IUseCase<LoginResponse> is a different key from the login
            // pairs above, so resolving it yields UpdateSessionUseCase rather than a login.
            SimpleIoc.Default.Register<IUseCase<LoginResponse>, UpdateSessionUseCase>();
            SimpleIoc.Default.Register<IUseCase<LogoutResponse>, LogoutUseCase>();

            //Operations
            SimpleIoc.Default.Register<IUseCase<OperationResponse>, GetOperationsUseCase>();
            SimpleIoc.Default.Register<IUseCase<ProgressModel, LoadAllOperationsResponse>, LoadAllOperationsUseCase>();

            //Form
            SimpleIoc.Default.Register<IUseCase<EformRequest, EForm>, GetEFromUseCase>();
            SimpleIoc.Default.Register<IUseCase<PreValidationEformRequest, PreValidationEformResponse>, PreValidationEformUseCase>();
            SimpleIoc.Default.Register<IUseCase<LoadNewOperationsRequest, LoadNewOperationsResponse>, LoadNewOperationsUseCase>();
            SimpleIoc.Default.Register<IUseCase<RefreshAllOperationsWithNewResponse>, RefreshAllOperationsWithNewUseCase>();


            //Tutorial
            SimpleIoc.Default.Register<IUseCase<NeedTutorialResponse>, NeedTutorialUseCase>();
            SimpleIoc.Default.Register<IUseCase<TutorialSeenRequest, TutorialSeenResponse>, SetTutorialSeenUseCase>();

            //History
            SimpleIoc.Default.Register<IUseCase<IsHistoryLogEnabledResponse>, IsHistoryLogEnabledUseCase>();
            SimpleIoc.Default.Register<IUseCase<HistoryOperationResponse>, GetHistoryOperationUseCase>();
            SimpleIoc.Default.Register<IUseCase<HistoryProcessResponse>, GetHistoryProcessUseCase>();
            // The request type comes from the gateway models namespace rather than the use case
            // models. Its full name is written out because that namespace is not imported.
            SimpleIoc.Default.Register<IUseCase<Core.Gateways.Models.History.FetchCountSubmissionsRequest, HistoryCountSubmissionsResponse>, FetchHistorySubmissionUseCase>();

            //Freemium
            SimpleIoc.Default.Register<IUseCase<FreemiumReportRequest, FreemiumReportResponse>, FreemiumReportUseCase>();

            //Validation
            SimpleIoc.Default.Register<IUseCase<ValidationMultipleFieldsRequest, DataFieldValidationResult>, ExternalValidationMultipleFieldsUseCasse>();
            // Single-field and multi-field validation both return DataFieldValidationResult, so
            // the request type alone decides which class runs.
            SimpleIoc.Default.Register<IUseCase<ValidationFieldRequest, DataFieldValidationResult>, ExternalValidationFieldUseCasse>();


            //Push Notification
            SimpleIoc.Default.Register<IUseCase<OnSubmissionOnlineActionRequest, OnSubmissionOnlineActionResponse>, OnSubmissionOnlineActionUseCase>();


            //Best Practices
            SimpleIoc.Default.Register<IUseCase<LoadBestPracticesResponse>, LoadBestPracticesUseCase>();
            SimpleIoc.Default.Register<IUseCase<GetBestPracticesResponse>, GetBestPracticesUseCase>();

            //Notifications
            SimpleIoc.Default.Register<IUseCase<IsNotificationsOperationEnabledResponse>, IsNotificationsOperationEnabledUseCase>();
            SimpleIoc.Default.Register<IUseCase<NotificationsOperationResponse>, GetNotificationsOperationUseCase>();
        }
    }
}
