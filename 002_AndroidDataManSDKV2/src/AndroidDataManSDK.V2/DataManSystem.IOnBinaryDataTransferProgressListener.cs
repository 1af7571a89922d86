using Android.Runtime;

namespace Com.Cognex.Dataman.Sdk {
	public partial class DataManSystem {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnBinaryDataTransferProgressListener']"
		[Register ("com/cognex/dataman/sdk/DataManSystem$OnBinaryDataTransferProgressListener", "", "Com.Cognex.Dataman.Sdk.DataManSystem/IOnBinaryDataTransferProgressListenerInvoker")]
		public interface IOnBinaryDataTransferProgressListener : IJavaObject {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.cognex.dataman.sdk']/interface[@name='DataManSystem.OnBinaryDataTransferProgressListener']/method[@name='onBinaryDataTransferProgress' and count(parameter)=4 and parameter[1][@type='com.cognex.dataman.sdk.DataManSystem'] and parameter[2][@type='com.cognex.dataman.sdk.TransferDirection'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
			[Register ("onBinaryDataTransferProgress", "(Lcom/cognex/dataman/sdk/DataManSystem;Lcom/cognex/dataman/sdk/TransferDirection;II)V", "GetOnBinaryDataTransferProgress_Lcom_cognex_dataman_sdk_DataManSystem_Lcom_cognex_dataman_sdk_TransferDirection_IIHandler:Com.Cognex.Dataman.Sdk.DataManSystem/IOnBinaryDataTransferProgressListenerInvoker, AndroidDataManSDK.V2")]
			void OnBinaryDataTransferProgress (global::Com.Cognex.Dataman.Sdk.DataManSystem p0, global::Com.Cognex.Dataman.Sdk.TransferDirection p1, int p2, int p3);
		}

	}
}
