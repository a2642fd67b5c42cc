/*
 * Adapts MvvmLight's SimpleIoc container to the CommonServiceLocator base class, so single and
 * multiple instance lookups made through that base are answered by the container given at
 * construction.
 */
using System;
using System.Collections.Generic;
using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;

namespace PrideFen.Core
{
    /// <summary>
    /// Lets ServiceLocator resolve through MvvmLight's SimpleIoc container.
    /// </summary>
    public class SimpleIocServiceLocator : ServiceLocatorImplBase
    {
        private readonly SimpleIoc _container;

        public SimpleIocServiceLocator(SimpleIoc pContainer)
        {
            _container = pContainer;
        }

        protected override object DoGetInstance(Type serviceType, string key)
        {
            // A null key resolves the type's unkeyed registration; any other key resolves the
            // registration under that key.
            return key == null ? _container.GetInstance(serviceType) : _container.GetInstance(serviceType, key);
        }

        protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
        {
            return _container.GetAllInstances(serviceType);
        }
    }
}
