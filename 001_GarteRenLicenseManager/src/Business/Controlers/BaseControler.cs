using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using GarteRen.LicenseManager.Business.LicenseManagerService;
using GarteRen.LicenseManager.Global;

namespace GarteRen.LicenseManager.Business.Controlers
{
    /// <summary>
    /// The base of the controllers: it opens the clients of the licence service, runs their calls
    /// asynchronously, aborts them on request and closes them on dispose.
    /// </summary>
    public abstract class BaseControler : IBaseControler, IDisposable
    {
        #region Fields

        /// <summary>
        /// The open clients of the controller.
        /// </summary>
        private readonly List<ICommunicationObject> _clients = new List<ICommunicationObject>();

        /// <summary>
        /// The client of the provider service, kept while its credentials are those asked for.
        /// </summary>
        private ProviderClient _provider;

        /// <summary>
        /// The number of running requests.
        /// </summary>
        private int _requests;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets a value indicating whether the controller is disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the running requests were aborted by <see cref="AbortAsync"/>.
        /// </summary>
        public bool IsRequestCancelled { get; private set; }

        /// <summary>
        /// Gets a value indicating whether a request waits for the response of the service.
        /// </summary>
        public bool IsWaitingForResponse
        {
            get { return Volatile.Read(ref _requests) > 0; }
        }

        /// <summary>
        /// Gets the client of the provider service with the credentials of the signed-in account.
        /// </summary>
        protected ProviderClient Provider
        {
            get { return GetProvider(Session.AccountName, Session.AccountPassword); }
        }

        #endregion Properties

        #region Clients

        /// <summary>
        /// Gets the client of the provider service with the given credentials; a client that failed,
        /// was aborted or has other credentials is replaced.
        /// </summary>
        protected ProviderClient GetProvider(string userName, string password)
        {
            ThrowIfDisposed();

            if (_provider != null && (!IsUsable(_provider)
                || _provider.ClientCredentials.UserName.UserName != userName
                || _provider.ClientCredentials.UserName.Password != password))
            {
                Release(_provider);
                _provider = null;
            }

            if (_provider == null)
                _provider = Attach(Configuration.Instance().CreateProviderClient(userName, password));

            return _provider;
        }

        /// <summary>
        /// Keeps a client, so that <see cref="AbortAsync"/> and <see cref="Dispose()"/> end it.
        /// </summary>
        protected T Attach<T>(T client) where T : ICommunicationObject
        {
            ThrowIfDisposed();
            lock (_clients)
                _clients.Add(client);

            return client;
        }

        /// <summary>
        /// Closes a client that is no longer needed.
        /// </summary>
        protected void Release(ICommunicationObject client)
        {
            lock (_clients)
                _clients.Remove(client);

            Close(client);
        }

        private static bool IsUsable(ICommunicationObject client)
        {
            return client.State != CommunicationState.Faulted
                && client.State != CommunicationState.Closing
                && client.State != CommunicationState.Closed;
        }

        private static void Close(ICommunicationObject client)
        {
            try
            {
                if (client.State == CommunicationState.Opened)
                    client.Close();
                else
                    client.Abort();
            }
            catch (Exception)
            {
                client.Abort();
            }
        }

        private ICommunicationObject[] DetachAll()
        {
            lock (_clients)
            {
                ICommunicationObject[] clients = _clients.ToArray();
                _clients.Clear();
                return clients;
            }
        }

        #endregion Clients

        #region Requests

        /// <summary>
        /// Runs a call of the service on a worker thread.
        /// </summary>
        protected async Task<T> RequestAsync<T>(Func<T> call)
        {
            BeginRequest();
            try
            {
                return await Task.Run(call);
            }
            finally
            {
                Interlocked.Decrement(ref _requests);
            }
        }

        /// <summary>
        /// Runs a call of the service that returns nothing on a worker thread.
        /// </summary>
        protected Task RequestAsync(Action call)
        {
            return RequestAsync<object>(() =>
            {
                call();
                return null;
            });
        }

        /// <summary>
        /// Runs a call of the service on the calling thread, for a value the window needs at once.
        /// </summary>
        protected T Request<T>(Func<T> call)
        {
            BeginRequest();
            try
            {
                return call();
            }
            finally
            {
                Interlocked.Decrement(ref _requests);
            }
        }

        private void BeginRequest()
        {
            ThrowIfDisposed();
            if (Interlocked.Increment(ref _requests) == 1)
                IsRequestCancelled = false;
        }

        /// <summary>
        /// Aborts the running requests: their clients are aborted, so the calls end with an error
        /// that the window does not show.
        /// </summary>
        public async Task AbortAsync()
        {
            if (!IsWaitingForResponse)
                return;

            IsRequestCancelled = true;
            ICommunicationObject[] clients = DetachAll();
            await Task.Run(() =>
            {
                foreach (ICommunicationObject client in clients)
                    client.Abort();
            });
        }

        #endregion Requests

        #region IDisposable

        private void ThrowIfDisposed()
        {
            if (IsDisposed)
                throw new ObjectDisposedException(GetType().Name);
        }

        /// <summary>
        /// Closes the clients; those of running requests are aborted.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (IsDisposed)
                return;

            if (disposing)
            {
                bool abort = IsWaitingForResponse;
                foreach (ICommunicationObject client in DetachAll())
                {
                    if (abort)
                        client.Abort();
                    else
                        Close(client);
                }
            }

            IsDisposed = true;
        }

        #endregion IDisposable
    }
}
