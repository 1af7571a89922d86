/*
 * Forwards calls on CSSParser and its nested CSSTextScanner, Ruleset and SimpleSelector classes to
 * the matching Java methods over JNI. Each method fetches and caches its method ID on first use,
 * turns any string argument into a Java local reference, and makes the call. It then frees that
 * reference in a finally block. The call is virtual when the runtime type is the bound type
 * itself. For a managed subclass it is nonvirtual on ThresholdClass, so the Java body runs rather
 * than the managed override.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class CSSParser {
		/// <summary>
		/// Register ties this method to Java parse(String) returning a CSSParser$Ruleset. The third
		/// string names the handler the runtime binds when Java calls a managed override of it.
		/// </summary>
		[Register ("parse", "(Ljava/lang/String;)Lcom/callenia/androidsvg/CSSParser$Ruleset;", "GetParse_Ljava_lang_String_Handler")]
		public virtual unsafe global::Com.Callenia.Androidsvg.CSSParser.Ruleset Parse (string p0)
		{
			// A zero ID means the lookup has not happened yet. After the first successful lookup,
			// every later call reuses the cached ID.
			if (id_parse_Ljava_lang_String_ == IntPtr.Zero)
				id_parse_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "parse", "(Ljava/lang/String;)Lcom/callenia/androidsvg/CSSParser$Ruleset;");
			// The managed string is copied into a new Java local reference that must be freed. The
			// finally block frees it even when the Java method throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// A managed subclass takes the else branch and calls the Java implementation
				// nonvirtually. A virtual call would dispatch back into the managed override and
				// recurse. That branch looks up the ID against ThresholdClass on every call
				// instead of using the cache.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Ruleset> (JNIEnv.CallObjectMethod (Handle, id_parse_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.CSSParser.Ruleset> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "parse", "(Ljava/lang/String;)Lcom/callenia/androidsvg/CSSParser$Ruleset;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		public partial class CSSTextScanner {

			/// <summary>
			/// The Selector goes across as its existing Java handle inside a JValue. No local
			/// reference is created, so there is no try/finally, and the Java boolean comes back as
			/// a C# bool.
			/// </summary>
			[Register ("nextSimpleSelector", "(Lcom/callenia/androidsvg/CSSParser$Selector;)Z", "GetNextSimpleSelector_Lcom_callenia_androidsvg_CSSParser_Selector_Handler")]
			public virtual unsafe bool NextSimpleSelector (global::Com.Callenia.Androidsvg.CSSParser.Selector p0)
			{
				if (id_nextSimpleSelector_Lcom_callenia_androidsvg_CSSParser_Selector_ == IntPtr.Zero)
					id_nextSimpleSelector_Lcom_callenia_androidsvg_CSSParser_Selector_ = JNIEnv.GetMethodID (class_ref, "nextSimpleSelector", "(Lcom/callenia/androidsvg/CSSParser$Selector;)Z");
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_nextSimpleSelector_Lcom_callenia_androidsvg_CSSParser_Selector_, new JValue (p0));
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "nextSimpleSelector", "(Lcom/callenia/androidsvg/CSSParser$Selector;)Z"), new JValue (p0));
			}
		}

		public partial class Ruleset {

			[Register ("add", "(Lcom/callenia/androidsvg/CSSParser$Rule;)V", "GetAdd_Lcom_callenia_androidsvg_CSSParser_Rule_Handler")]
			public virtual unsafe void Add (global::Com.Callenia.Androidsvg.CSSParser.Rule p0)
			{
				if (id_add_Lcom_callenia_androidsvg_CSSParser_Rule_ == IntPtr.Zero)
					id_add_Lcom_callenia_androidsvg_CSSParser_Rule_ = JNIEnv.GetMethodID (class_ref, "add", "(Lcom/callenia/androidsvg/CSSParser$Rule;)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_add_Lcom_callenia_androidsvg_CSSParser_Rule_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "add", "(Lcom/callenia/androidsvg/CSSParser$Rule;)V"), new JValue (p0));
			}

			/// <summary>
			/// Takes a whole Ruleset, passed by its Java handle, and returns void. Dispatch is the
			/// same as Add, but with its own cached method ID for the addAll signature.
			/// </summary>
			[Register ("addAll", "(Lcom/callenia/androidsvg/CSSParser$Ruleset;)V", "GetAddAll_Lcom_callenia_androidsvg_CSSParser_Ruleset_Handler")]
			public virtual unsafe void AddAll (global::Com.Callenia.Androidsvg.CSSParser.Ruleset p0)
			{
				if (id_addAll_Lcom_callenia_androidsvg_CSSParser_Ruleset_ == IntPtr.Zero)
					id_addAll_Lcom_callenia_androidsvg_CSSParser_Ruleset_ = JNIEnv.GetMethodID (class_ref, "addAll", "(Lcom/callenia/androidsvg/CSSParser$Ruleset;)V");
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_addAll_Lcom_callenia_androidsvg_CSSParser_Ruleset_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addAll", "(Lcom/callenia/androidsvg/CSSParser$Ruleset;)V"), new JValue (p0));
			}
		}

		public partial class SimpleSelector {

			[Register ("addPseudo", "(Ljava/lang/String;)V", "GetAddPseudo_Ljava_lang_String_Handler")]
			public virtual unsafe void AddPseudo (string p0)
			{
				if (id_addPseudo_Ljava_lang_String_ == IntPtr.Zero)
					id_addPseudo_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "addPseudo", "(Ljava/lang/String;)V");
				// The string is marshalled the same way as in Parse: the local reference is
				// created before the try and released in finally after either dispatch branch.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod (Handle, id_addPseudo_Ljava_lang_String_, new JValue (native_p0));
					else
						JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "addPseudo", "(Ljava/lang/String;)V"), new JValue (native_p0));
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}
		}
	}
}
