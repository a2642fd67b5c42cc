/*
 * Stands in for the remote web service. Each method waits briefly or starts a trivial task, then
 * returns canned results: generated data from MockGenerator, a fixed true, or null. Login and
 * ResetPassword build a User with the given name and a fixed photo URL, then wrap it in a
 * generated Session. The methods share only the DelayTime constant, so they can be called in any
 * order.
 */
using System;
using System.Threading.Tasks;

using PrideFen.Core.Models;
using System.Collections.Generic;
using PrideFen.Core.Models.EForms;
using PrideFen.Core.Forms.FormInputs;
using PrideFen.Core.Models.EForms.Validations;
using PrideFen.Core.Gateways.Models.Auth;
using PrideFen.Core.Gateways.Models.History;
using Pridefen.Mobile.Business.ViewModels.Versions._123.DomainEntities;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations;
using Pridefen.Mobile.Business.ViewModels.Versions._123.Operations.OnDocuments;
using Pridefen.Mobile.Business.ViewModels.Versions._124.DomainEntities.NotificationList;
using Pridefen.Mobile.Business.ViewModels.Versions._130.DomainEntities.BestPractices;

namespace PrideFen.Core.Services.MockWebServices
{
    public class MockWebService
    {
        /// <summary>
        /// Milliseconds passed to Task.Delay, so callers still see an asynchronous pause before
        /// results arrive.
        /// </summary>
        const int DelayTime = 1;
        public async Task<Session> Login(string username, string password, Models.Environment enviroment, string applicationVersion, string language)
        {
            // Only applicationVersion is checked, and a null value throws before any delay.
            if (applicationVersion == null)
            {
                throw new ArgumentNullException("applicationVersion");
            }

            await Task.Delay(DelayTime);

            Session session = null;
            // The session is built inside a thread-pool task and captured into the local, which is
            // read only after the await completes.
            await Task.Run(() =>
                {
                    var user = new User { Nome = username,  UserPhotoUrl= "http://img3.wikia.nocookie.net/__cb20121227201208/jamesbond/images/6/61/Generic_Placeholder_-_Profile.jpg"};
                    session = MockGenerator.MockSession(user);
                });

            return session;
        }

        public async Task<bool> ResetPassword(Session session, string oldPassword, string newPassword, string newConfirmPassword)
        {
            Session sessionWasChanged = null;
            await Task.Run(() =>
            {
                // session and its User must be non-null because Nome is read here; otherwise the
                // exception thrown inside the task surfaces from the await.
                var user = new User { Nome = session.User.Nome, UserPhotoUrl = "http://img3.wikia.nocookie.net/__cb20121227201208/jamesbond/images/6/61/Generic_Placeholder_-_Profile.jpg" };
                sessionWasChanged = MockGenerator.MockSession(user);
            });

            // Reports success whatever passwords were given.
            return true;
        }

        public async Task<List<Operation>> UserOperations(Session session)
        {
            await Task.Delay(DelayTime);

            return await Task.Run(() => 
                {
                    return MockGenerator.UserOperations();
                });
        }

        public async Task<EForm> EFormOperations(Session session, Operation operation, VellabexProgress pProgress)
        {
            await Task.Delay(DelayTime);

            return await Task.Run(() =>
            {
                return MockGenerator.AllEForm();
            });
        }

        public async Task<List<HistoryProcessEntry>> HistoryOperations(Session session, Operation operation, VellabexProgress pProgress)
        {
            await Task.Delay(DelayTime);

            // Callers receive null rather than an empty list, so they must handle a null history.
            return await Task.FromResult((List<HistoryProcessEntry>)null);
        }

        public async Task<bool> Processsubmission(Session session, Models.EndPoint endpoint, string operationID, int attachmentCount, string eformZipName, string simSerialNumber, string EMEI, byte[] file, DateTime zipCreatedDate, bool zipEncrypted, VellabexProgress pProgress, int timeout, DateTime formStartTime)
        {
            await Task.Delay(DelayTime);

            // Returns true after the delay, whatever the endpoint, file or timeout.
            return true;            
        }

        public Task<bool> GetImage(string url)
        {
            // Reports success for any url.
            return Task<bool>.Factory.StartNew(() =>
                {
                    return true;
                });
        }

        public Task<bool> Logout(Session session)
        {
            // Logout also reports success without changing the session.
            return Task<bool>.Factory.StartNew(() =>
                {
                    return true;
                });
        }


        public Task FetchCountSubmissions(Session session, HistoryChartEntry historyChart, VellabexProgress pProgress = null)
        {
            // Returns an already completed task, and historyChart is left unchanged.
            return Task.FromResult<object>(null);
        }
    }
}
