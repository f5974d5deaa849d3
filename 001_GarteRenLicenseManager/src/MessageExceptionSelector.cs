/*
 * Picks how an exception is shown: a short warning with its message, a login-failure warning, a
 * full error dialog, or nothing at all. The type tests run in order and the first match wins, so
 * an exception that matches an earlier branch never reaches a later one. For the service and
 * network types (FaultException, SocketException, WebException, MessageSecurityException), nothing
 * is shown unless a controller is given, is not disposed and its request was not cancelled. Errors
 * from an aborted request therefore pass silently. An HTTP 401 response, or a security fault with
 * subcode FailedAuthentication or InvalidSecurityToken, becomes the incorrect-login message.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Windows.Forms;
using GarteRen.LicenseManager.Business.Controlers;
using GarteRen.LicenseManager.Business.Exceptions;
using Resources = GarteRen.LicenseManager.Properties.Resources;
using GarteRen.WF.Windows.Forms;
using System.ServiceModel.Security.Tokens;
using GarteRen.WF.Controls.Data.Common;

namespace GarteRen.LicenseManager
{
    internal static class MessageExceptionSelector
    {
        /// <summary>
        /// method is passed on only to ShowError; owner may be null.
        /// </summary>
        internal static void Show(Exception ex, Form owner, IBaseControler controler, MethodBase method = null)
        {
            // Nothing is shown for a null exception or for an owner form that is already disposed.
            if (ex == null || (owner != null && owner.IsDisposed)) return;
            if (ex is FaultException)
            {
                if (controler != null && !controler.IsDisposed && !controler.IsRequestCancelled)
                {
                    MessageService.ShowWarning(owner, ex.Message);
                }
            } else 
            if (ex is SocketException)            
            {
                    if (controler != null && !controler.IsDisposed && !controler.IsRequestCancelled)
                    {
                        MessageService.ShowWarning(owner, ex.Message);
                    }
            }
            else 
            if (ex is WebException)
            {
                if (controler != null && !controler.IsDisposed && !controler.IsRequestCancelled)
                {
                    // Response is null when no HTTP response arrived, and then the plain message
                    // is shown.
                    var response = ((WebException)ex).Response as HttpWebResponse;
                    if (response != null && response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        MessageService.ShowWarning(owner, Resources.Msg_Warning_InccorectLoginOrPassword);                        
                    }
                    else
                    {
                        MessageService.ShowWarning(owner, ex.Message);
                    }
                }
            } else 
            if (ex is System.ServiceModel.Security.MessageSecurityException)
            {
                if (controler != null && !controler.IsDisposed && !controler.IsRequestCancelled)
                {
                    // Login failure is detected from either inner form: a security fault subcode
                    // or a WebException carrying a 401 response. Any other cause gets the full
                    // error dialog.
                    var fault = ex.InnerException as FaultException;
                    var innerWeb = ex.InnerException as WebException;
                    var innerResponse = innerWeb != null ? innerWeb.Response as HttpWebResponse : null;
                    if ((fault != null && fault.Code != null && fault.Code.SubCode != null
                         && (fault.Code.SubCode.Name == "FailedAuthentication" || fault.Code.SubCode.Name == "InvalidSecurityToken"))
                        || (innerResponse != null && innerResponse.StatusCode == HttpStatusCode.Unauthorized))
                    {
                        MessageService.ShowWarning(owner, Resources.Msg_Warning_InccorectLoginOrPassword);
                    }
                    else
                    {
                        MessageService.ShowError(owner, ex, method);
                    }
                }
            }
            else
            if (ex is TimeoutException)
            {
                    // Unlike the service branches above, timeouts and the branches below are shown
                    // whatever the controller's state.
                    MessageService.ShowWarning(owner, ex.Message);
            } else
            if (ex is PasswordEmptyException)
            {
                MessageService.ShowWarning(owner, ex.Message);
            }
            else
            if (ex is PasswordsNotMatchException)
            {
                MessageService.ShowWarning(owner, ex.Message);
            }
            else
            if (ex is AccountException)
            {
                MessageService.ShowWarning(owner, ex.Message);
            } else
            if (ex is CertificateException)
            {
                MessageService.ShowWarning(owner, ex.Message);
            } else
            if (ex is CryptographicException)
            {
                MessageService.ShowWarning(owner, ex.Message);                
            }
            else
            {
                // Any type not listed falls through to the full error dialog with method.
                MessageService.ShowError(owner, ex, method);
            }
        }
    }
}
