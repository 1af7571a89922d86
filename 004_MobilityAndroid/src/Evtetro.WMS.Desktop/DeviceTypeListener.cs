/*
 * Passes each DataMan response's payload text to the callback set through SetResponseAction, which
 * must be set before a response arrives because _action starts out null.
 */
using System;

using Android.Runtime;
using Com.Cognex.Dataman.Sdk;


namespace Evtetro.WMS.Desktop
{

    public class DeviceTypeListener : Java.Lang.Object, DataManSystem.IOnResponseReceivedListener
    {
        private Action<string> _action;

        public DeviceTypeListener()
        {
        }

        public void OnResponseReceived(DataManSystem dms, DmccResponse response)
        {
            _action(response.PayLoad);
        }

        public void SetResponseAction(Action<string> action)
        {
            _action = action;
        }
    }

}
