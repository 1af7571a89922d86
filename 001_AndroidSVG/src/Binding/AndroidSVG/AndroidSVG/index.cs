using System;
using System.Collections.Generic;

namespace Com.Callenia.Androidsvg {
	
	public partial class SVG : global::Java.Lang.Object {
		
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.PathInterface']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$PathInterface", "", "Com.Callenia.Androidsvg.SVG/IPathInterfaceInvoker")]
		public interface IPathInterface : global::Android.Runtime.IJavaObject, global::System.IDisposable {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.PathInterface']/method[@name='arcTo' and count(parameter)=7 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='float'] and parameter[4][@type='boolean'] and parameter[5][@type='boolean'] and parameter[6][@type='float'] and parameter[7][@type='float']]"
			[global::Android.Runtime.Register ("arcTo", "(FFFZZFF)V", "GetArcTo_FFFZZFFHandler:Com.Callenia.Androidsvg.SVG/IPathInterfaceInvoker, AndroidSVG")]
			void ArcTo (float p0, float p1, float p2, bool p3, bool p4, float p5, float p6);
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.PathInterface']/method[@name='close' and count(parameter)=0]"
			[global::Android.Runtime.Register ("close", "()V", "GetCloseHandler:Com.Callenia.Androidsvg.SVG/IPathInterfaceInvoker, AndroidSVG")]
			void Close ();
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.PathInterface']/method[@name='cubicTo' and count(parameter)=6 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='float'] and parameter[4][@type='float'] and parameter[5][@type='float'] and parameter[6][@type='float']]"
			[global::Android.Runtime.Register ("cubicTo", "(FFFFFF)V", "GetCubicTo_FFFFFFHandler:Com.Callenia.Androidsvg.SVG/IPathInterfaceInvoker, AndroidSVG")]
			void CubicTo (float p0, float p1, float p2, float p3, float p4, float p5);
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.PathInterface']/method[@name='lineTo' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
			[global::Android.Runtime.Register ("lineTo", "(FF)V", "GetLineTo_FFHandler:Com.Callenia.Androidsvg.SVG/IPathInterfaceInvoker, AndroidSVG")]
			void LineTo (float p0, float p1);
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.PathInterface']/method[@name='moveTo' and count(parameter)=2 and parameter[1][@type='float'] and parameter[2][@type='float']]"
			[global::Android.Runtime.Register ("moveTo", "(FF)V", "GetMoveTo_FFHandler:Com.Callenia.Androidsvg.SVG/IPathInterfaceInvoker, AndroidSVG")]
			void MoveTo (float p0, float p1);
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.PathInterface']/method[@name='quadTo' and count(parameter)=4 and parameter[1][@type='float'] and parameter[2][@type='float'] and parameter[3][@type='float'] and parameter[4][@type='float']]"
			[global::Android.Runtime.Register ("quadTo", "(FFFF)V", "GetQuadTo_FFFFHandler:Com.Callenia.Androidsvg.SVG/IPathInterfaceInvoker, AndroidSVG")]
			void QuadTo (float p0, float p1, float p2, float p3);
			
		}
		
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.SvgConditional']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$SvgConditional", "", "Com.Callenia.Androidsvg.SVG/ISvgConditionalInvoker")]
		protected internal interface ISvgConditional : global::Android.Runtime.IJavaObject, global::System.IDisposable {
			
			/// <summary>
			/// Unlike the other requirement properties, this one is a single Java String
			/// ("()Ljava/lang/String;"), not a Set. Changing its C# type without changing the Java
			/// side would break the registered signature. The handler names in the Register
			/// attributes point by string to static methods on ISvgConditionalInvoker, so those
			/// methods must keep exactly these names.
			/// </summary>
			string RequiredExtensions {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.SvgConditional']/method[@name='getRequiredExtensions' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getRequiredExtensions", "()Ljava/lang/String;", "GetGetRequiredExtensionsHandler:Com.Callenia.Androidsvg.SVG/ISvgConditionalInvoker, AndroidSVG")]
				get;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.SvgConditional']/method[@name='setRequiredExtensions' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
				[global::Android.Runtime.Register ("setRequiredExtensions", "(Ljava/lang/String;)V", "GetSetRequiredExtensions_Ljava_lang_String_Handler:Com.Callenia.Androidsvg.SVG/ISvgConditionalInvoker, AndroidSVG")]
				set;
			}
			
			/// <summary>
			/// The Java getter returns java.util.Set and the setter takes one, as the
			/// "()Ljava/util/Set;" and "(Ljava/util/Set;)V" descriptors show. Here the binding
			/// surfaces it as ICollection&lt;string&gt;, so any collection assigned must be
			/// something the runtime can marshal to a Java Set of strings. The Register names and
			/// descriptors are matched against the Java class by string at run time. A typo or
			/// rename compiles cleanly but fails only when the member is first used.
			/// </summary>
			System.Collections.Generic.ICollection<string> RequiredFeatures {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.SvgConditional']/method[@name='getRequiredFeatures' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getRequiredFeatures", "()Ljava/util/Set;", "GetGetRequiredFeaturesHandler:Com.Callenia.Androidsvg.SVG/ISvgConditionalInvoker, AndroidSVG")]
				get;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.SvgConditional']/method[@name='setRequiredFeatures' and count(parameter)=1 and parameter[1][@type='java.util.Set&lt;java.lang.String&gt;']]"
				[global::Android.Runtime.Register ("setRequiredFeatures", "(Ljava/util/Set;)V", "GetSetRequiredFeatures_Ljava_util_Set_Handler:Com.Callenia.Androidsvg.SVG/ISvgConditionalInvoker, AndroidSVG")]
				set;
			}
			
			/// <summary>
			/// This uses the same java.util.Set marshalling as RequiredFeatures. Its getter and
			/// setter are bound separately to getRequiredFonts and setRequiredFonts, so renaming
			/// either Java method means updating both Register strings.
			/// </summary>
			System.Collections.Generic.ICollection<string> RequiredFonts {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.SvgConditional']/method[@name='getRequiredFonts' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getRequiredFonts", "()Ljava/util/Set;", "GetGetRequiredFontsHandler:Com.Callenia.Androidsvg.SVG/ISvgConditionalInvoker, AndroidSVG")]
				get;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.SvgConditional']/method[@name='setRequiredFonts' and count(parameter)=1 and parameter[1][@type='java.util.Set&lt;java.lang.String&gt;']]"
				[global::Android.Runtime.Register ("setRequiredFonts", "(Ljava/util/Set;)V", "GetSetRequiredFonts_Ljava_util_Set_Handler:Com.Callenia.Androidsvg.SVG/ISvgConditionalInvoker, AndroidSVG")]
				set;
			}
			
			/// <summary>
			/// This follows the Set-of-strings pattern of RequiredFeatures. The
			/// "Set&amp;lt;java.lang.String&amp;gt;" in the XPath is the escaped generic type the
			/// metadata selector matches on; the JNI descriptor itself carries no element type.
			/// </summary>
			System.Collections.Generic.ICollection<string> RequiredFormats {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.SvgConditional']/method[@name='getRequiredFormats' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getRequiredFormats", "()Ljava/util/Set;", "GetGetRequiredFormatsHandler:Com.Callenia.Androidsvg.SVG/ISvgConditionalInvoker, AndroidSVG")]
				get;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.SvgConditional']/method[@name='setRequiredFormats' and count(parameter)=1 and parameter[1][@type='java.util.Set&lt;java.lang.String&gt;']]"
				[global::Android.Runtime.Register ("setRequiredFormats", "(Ljava/util/Set;)V", "GetSetRequiredFormats_Ljava_util_Set_Handler:Com.Callenia.Androidsvg.SVG/ISvgConditionalInvoker, AndroidSVG")]
				set;
			}
			
			/// <summary>
			/// This is the last Set-valued member of ISvgConditional. As with the others, the third
			/// Register argument names the invoker handler that routes the Java call to the managed
			/// implementation.
			/// </summary>
			System.Collections.Generic.ICollection<string> SystemLanguage {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.SvgConditional']/method[@name='getSystemLanguage' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getSystemLanguage", "()Ljava/util/Set;", "GetGetSystemLanguageHandler:Com.Callenia.Androidsvg.SVG/ISvgConditionalInvoker, AndroidSVG")]
				get;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.SvgConditional']/method[@name='setSystemLanguage' and count(parameter)=1 and parameter[1][@type='java.util.Set&lt;java.lang.String&gt;']]"
				[global::Android.Runtime.Register ("setSystemLanguage", "(Ljava/util/Set;)V", "GetSetSystemLanguage_Ljava_util_Set_Handler:Com.Callenia.Androidsvg.SVG/ISvgConditionalInvoker, AndroidSVG")]
				set;
			}
			
		}
		
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.SvgContainer']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$SvgContainer", "", "Com.Callenia.Androidsvg.SVG/ISvgContainerInvoker")]
		public interface ISvgContainer : global::Android.Runtime.IJavaObject, global::System.IDisposable {
			/// <summary>
			/// This is read-only on the C# side because only getChildren is registered; children
			/// are added through AddChild. The Java return type is java.util.List
			/// ("()Ljava/util/List;"), exposed here as IList&lt;SVG.SvgObject&gt;. Adding a setter
			/// would need a matching setChildren in the Java class and a handler on
			/// ISvgContainerInvoker.
			/// </summary>
			IList<SVG.SvgObject> Children {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.SvgContainer']/method[@name='getChildren' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getChildren", "()Ljava/util/List;", "GetGetChildrenHandler:Com.Callenia.Androidsvg.SVG/ISvgContainerInvoker, AndroidSVG")]
				get;
			}
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.SvgContainer']/method[@name='addChild' and count(parameter)=1 and parameter[1][@type='com.callenia.androidsvg.SVG.SvgObject']]"
			[global::Android.Runtime.Register ("addChild", "(Lcom/callenia/androidsvg/SVG$SvgObject;)V", "GetAddChild_Lcom_callenia_androidsvg_SVG_SvgObject_Handler:Com.Callenia.Androidsvg.SVG/ISvgContainerInvoker, AndroidSVG")]
			void AddChild (global::Com.Callenia.Androidsvg.SVG.SvgObject p0);
			
		}
		
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.TextChild']"
		[global::Android.Runtime.Register ("com/callenia/androidsvg/SVG$TextChild", "", "Com.Callenia.Androidsvg.SVG/ITextChildInvoker")]
		protected internal interface ITextChild : global::Android.Runtime.IJavaObject, global::System.IDisposable {
			
			/// <summary>
			/// The property type is the ITextRoot interface, while the JNI descriptors name the
			/// nested Java type SVG$TextRoot. Both the getter and the setter descriptors must keep
			/// naming that type for the binding to resolve. ITextChild is protected internal, so it
			/// is reachable only from SVG, its subclasses and this assembly.
			/// </summary>
			global::Com.Callenia.Androidsvg.SVG.ITextRoot TextRoot {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.TextChild']/method[@name='getTextRoot' and count(parameter)=0]"
				[global::Android.Runtime.Register ("getTextRoot", "()Lcom/callenia/androidsvg/SVG$TextRoot;", "GetGetTextRootHandler:Com.Callenia.Androidsvg.SVG/ITextChildInvoker, AndroidSVG")]
				get;
				// Metadata.xml XPath method reference: path="/api/package[@name='com.callenia.androidsvg']/class[@name='SVG']/interface[@name='SVG.TextChild']/method[@name='setTextRoot' and count(parameter)=1 and parameter[1][@type='com.callenia.androidsvg.SVG.TextRoot']]"
				[global::Android.Runtime.Register ("setTextRoot", "(Lcom/callenia/androidsvg/SVG$TextRoot;)V", "GetSetTextRoot_Lcom_callenia_androidsvg_SVG_TextRoot_Handler:Com.Callenia.Androidsvg.SVG/ITextChildInvoker, AndroidSVG")]
				set;
			}
			
		}
		
	}
}
