/*
 * Fills the SimpleIoc default container with the platform plugins and the data gateways built on
 * them. Register adds the plugins first and the gateways second. SimpleIoc creates objects only
 * when they are first asked for, so what matters is that every mapping exists at resolve time.
 * Most gateway interfaces get a factory that returns the container's DataRepository, so they share
 * one instance, while the context and configurations gateways have classes of their own.
 */
using GalaSoft.MvvmLight.Ioc;
using PrideFen.Core.Gateways;
using PrideFen.Droid.Plugin;
using PrideFen.Repository;
using PrideFen.Repository.Memory;
using PrideFen.Repository.Storage;
using PrideFen.Services;
using System.Net;

namespace PrideFen.Droid.Internal
{
    public class RepositoryComponents
    {
        public static void Register()
        {
            RegisterPlugins();
            RegisterGateways();
        }

        private static void RegisterGateways()
        {
            // Registered as a concrete type so the gateway factories below can fetch it by that
            // type; SimpleIoc keeps the first instance it builds and returns that same one each
            // time.
            SimpleIoc.Default.Register<DataRepository>();

            //Context Gateway
            SimpleIoc.Default.Register<IContextGateway, ContextRepository>();

            //Auth Gateway
            SimpleIoc.Default.Register<IAuthGateway>(() => SimpleIoc.Default.GetInstance<DataRepository>());

            //Operation Gateway
            SimpleIoc.Default.Register<IOperationGateway>(() => SimpleIoc.Default.GetInstance<DataRepository>());

            //Configurations Gateway
            SimpleIoc.Default.Register<IConfigurationsGateway, ConfigurationsRepository>();
            SimpleIoc.Default.Register<IUserGateway>(() => SimpleIoc.Default.GetInstance<DataRepository>());
            SimpleIoc.Default.Register<IHistoryGateway>(() => SimpleIoc.Default.GetInstance<DataRepository>());
            SimpleIoc.Default.Register<IFreemiumGateway>(() => SimpleIoc.Default.GetInstance<DataRepository>());
            SimpleIoc.Default.Register<ISubmissionGateway>(() => SimpleIoc.Default.GetInstance<DataRepository>());
            SimpleIoc.Default.Register<IBestPracticesGateway>(() => SimpleIoc.Default.GetInstance<DataRepository>());
            SimpleIoc.Default.Register<INotificationsGateway>(() => SimpleIoc.Default.GetInstance<DataRepository>());
        }

        /// <summary>
        /// The network client is created through a factory on first resolve, and SimpleIoc keeps
        /// that one NetworkClient, so default headers added to it reach every later caller.
        /// </summary>
        private static void RegisterPlugins()
        {
            //Network plugin
            SimpleIoc.Default.Register<INetworkService>(() => new NetworkClient());

            // This is a process-wide setting that lets the operating system choose the TLS version
            // for connections made afterwards.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.SystemDefault;

            //API Service
            SimpleIoc.Default.Register<Core.Services.Interfaces.IWebService, PridefenWebService>();

            //Memory plugin
            SimpleIoc.Default.Register<IMemoryPlugin, MemoryPlugin>();

            //SecureKeyStore plugin
            SimpleIoc.Default.Register<ISecureKeyStorePlugin, SecureKeyStorePlugin>();

            //Storage plugin
            SimpleIoc.Default.Register<IStoragePlugin, StoragePlugin>();
        }
    }
}
