/*
 * Adapts a Unity container to MVC's dependency resolver, turning resolution failures into an empty
 * answer instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Unity;

namespace EasySite.Infrastructure
{
    public class UnityDependencyResolver : IDependencyResolver
    {
        private readonly IUnityContainer _unityContainer;

        public UnityDependencyResolver(IUnityContainer unityContainer)
        {
            _unityContainer = unityContainer;
        }

        public object GetService(Type serviceType)
        {
            try
            {
                return _unityContainer.Resolve(serviceType);
            }
            catch (ResolutionFailedException)
            {
                // MVC's resolver contract expects null for a service that cannot be supplied, so a
                // failed Resolve returns null.
                return null;
            }
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            try
            {
                return _unityContainer.ResolveAll(serviceType);
            }
            catch (ResolutionFailedException)
            {
                // An empty sequence rather than null, for the same contract.
                return Enumerable.Empty<object>();
            }
        }
    }
}
