using System;

namespace Com.Callenia.Androidsvg {

	public partial class SVG : global::Java.Lang.Object {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.NotDirectlyRendered']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$NotDirectlyRendered", "", "")]
		protected internal interface INotDirectlyRendered : global::Android.Runtime.IJavaObject, global::System.IDisposable {
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.TextRoot']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$TextRoot", "", "Com.Callenia.Androidsvg.SVG/ITextRootInvoker")]
		protected internal interface ITextRoot : global::Android.Runtime.IJavaObject, global::System.IDisposable {
		}

	}
}
