using System;
using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnConnectionErrorListener']"
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnConnectionErrorListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnConnectionErrorListenerInvoker")]
		public interface IOnConnectionErrorListener : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnConnectionErrorListener']/method[@name='onConnectionError' and count(parameter)=2 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='java.lang.Exception']]"
			[Register ("onConnectionError", "(Lcom/cognex/dataman/sdk/DataManSystem;Ljava/lang/Exception;)V", "GetOnConnectionError_Lcom_cognex_dataman_sdk_DataManSystem_Ljava_lang_Exception_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnConnectionErrorListenerInvoker, AndroidDataManSDK.V2")]
			void OnConnectionError (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, global::Java.Lang.Exception p1);

		}

	}
}
