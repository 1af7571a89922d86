using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnBatchCommandsCompletedListener']"
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnBatchCommandsCompletedListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnBatchCommandsCompletedListenerInvoker")]
		public interface IOnBatchCommandsCompletedListener : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnBatchCommandsCompletedListener']/method[@name='onBatchCommandsCompleted' and count(parameter)=1 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem']]"
			[Register ("onBatchCommandsCompleted", "(Lcom/cognex/dataman/sdk/DataManSystem;)V", "GetOnBatchCommandsCompleted_Lcom_cognex_dataman_sdk_DataManSystem_Handler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnBatchCommandsCompletedListenerInvoker, AndroidDataManSDK.V2")]
			void OnBatchCommandsCompleted (global::Com.Cognex.Dataman.Sdk.DataManSystem p0);

		}

	}
}
