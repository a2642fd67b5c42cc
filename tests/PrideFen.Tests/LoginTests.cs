/*
 * Joins BasicLoginUseCase to a real DataRepository over an in-memory plugin. The web service's
 * Login always fails with the exception a test gives, and the environment use case answers an
 * AppVersion of "1.0". Both tests log in with a wrong password and check that Result is false. An
 * AccessDeniedException comes back as the Error itself, and any other exception comes back wrapped
 * with its full type name and message.
 */
using System;
using System.Threading.Tasks;
using PrideFen.Core.Exceptions;
using PrideFen.Core.Models;
using PrideFen.Core.Services;
using PrideFen.Core.Services.Interfaces;
using PrideFen.Core.UseCases;
using PrideFen.Core.UseCases.Environment.Model;
using PrideFen.Core.UseCases.Login;
using PrideFen.Core.UseCases.Login.Models;
using PrideFen.Repository;
using PrideFen.Repository.Memory;
using Xunit;

namespace PrideFen.Tests
{
    /// <summary>
    /// The login use case over the repository, as the app joins them, when the web service fails.
    /// </summary>
    public class LoginTests
    {
        private static Task<LoginResponse> LogIn(Exception pFailure)
        {
            // Task.FromException makes the failure appear when the task is awaited, not when Login
            // is called.
            var webService = Fake<IWebService>.Create().On("Login", a => Task.FromException<Session>(pFailure));
            var repository = new DataRepository(Fake<ICacheService>.Create().Object, webService.Object, new MemoryPlugin(),
                Fake<ISharedPreferencesService>.Create().Object);
            var environment = Fake<IUseCase<EnvironmentResponse>>.Create()
                .On("ExecuteAsync", a => Task.FromResult(new EnvironmentResponse(new PrideFen.Core.Models.Environment { AppVersion = "1.0" })));

            return new BasicLoginUseCase(repository, environment.Object).ExecuteAsync(new BasicLoginRequest("ana", "wrong"));
        }

        [Fact]
        public async Task ARefusalComesBackAsTheServersError()
        {
            var response = await LogIn(new AccessDeniedException("The user name or the password is wrong."));

            Assert.False(response.Result);
            var error = Assert.IsType<AccessDeniedException>(response.Error);
            Assert.Equal("The user name or the password is wrong.", error.Message);
        }

        [Fact]
        public async Task AnyOtherFailureIsWrappedWithItsMessage()
        {
            var response = await LogIn(new InvalidOperationException("no network"));

            Assert.False(response.Result);
            // typeof(...).ToString() gives the full type name, including the namespace.
            Assert.Equal(typeof(InvalidOperationException).ToString(), response.Error.Name);
            Assert.Equal("no network", response.Error.Message);
        }
    }
}
