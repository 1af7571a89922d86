using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnStatusEventArrivedListener']"
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnStatusEventArrivedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnStatusEventArrivedListenerInvoker")]
		public interface IOnStatusEventArrivedListener : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnStatusEventArrivedListener']/method[@name='onStatusEventArrived' and count(parameter)=2 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='java.lang.String']]"
			[Register ("onStatusEventArrived", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/String;)V", "GetOnStatusEventArrived_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_String_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnStatusEventArrivedListenerInvoker, AndroidDataManSDK.V2")]
			void OnStatusEventArrived (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, string p1);

		}

	}
}
