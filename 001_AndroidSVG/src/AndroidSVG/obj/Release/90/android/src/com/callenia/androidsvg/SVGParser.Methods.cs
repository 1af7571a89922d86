/*
 * Exposes SVGParser's parse and setSupportedFormats, plus the token-reading methods of its nested
 * TextScanner, to managed code over JNI. Arguments that need conversion (a .NET Stream, a string
 * array, a string) become Java local references, released in finally blocks after the call.
 * Results come back as managed peers for Java objects, as a converted string for nextToken, or as
 * primitives. Each method caches its method ID on first use and chooses virtual or nonvirtual
 * dispatch by whether the runtime type is the bound one.
 */
using System;
using Android.Runtime;

namespace Com.Callenia.Androidsvg {

	public partial class SVGParser {
		/// <summary>
		/// Parse is protected virtual, so only SVGParser and its subclasses can call it. It returns
		/// the parsed SVG as a managed peer.
		/// </summary>
		[Register ("parse", "(Ljava/io/InputStream;)Lcom/callenia/androidsvg/SVG;", "GetParse_Ljava_io_InputStream_Handler")]
		protected virtual unsafe global::Com.Callenia.Androidsvg.SVG Parse (global::System.IO.Stream p0)
		{
			if (id_parse_Ljava_io_InputStream_ == IntPtr.Zero)
				id_parse_Ljava_io_InputStream_ = JNIEnv.GetMethodID (class_ref, "parse", "(Ljava/io/InputStream;)Lcom/callenia/androidsvg/SVG;");
			// InputStreamAdapter wraps the .NET Stream as a Java InputStream and returns a local
			// handle. The finally block deletes that handle after the call, whether or not parsing
			// throws.
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			try {
				// TransferLocalRef hands the returned reference to the SVG peer, so this method
				// does not delete it.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (JNIEnv.CallObjectMethod (Handle, id_parse_Ljava_io_InputStream_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Callenia.Androidsvg.SVG> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "parse", "(Ljava/io/InputStream;)Lcom/callenia/androidsvg/SVG;"), new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register ("setSupportedFormats", "([Ljava/lang/String;)V", "GetSetSupportedFormats_arrayLLjava_lang_String_Handler")]
		protected virtual unsafe void SetSupportedFormats (string[] p0)
		{
			if (id_setSupportedFormats_arrayLjava_lang_String_ == IntPtr.Zero)
				id_setSupportedFormats_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "setSupportedFormats", "([Ljava/lang/String;)V");
			// NewArray builds a Java String[] from the managed array and returns a local
			// reference, freed in finally like the Stream handle in Parse.
			IntPtr native_p0 = JNIEnv.NewArray (p0);
			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod (Handle, id_setSupportedFormats_arrayLjava_lang_String_, new JValue (native_p0));
				else
					JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setSupportedFormats", "([Ljava/lang/String;)V"), new JValue (native_p0));
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		public partial class TextScanner {

			/// <summary>
			/// checkedNextFlag returns a boxed java.lang.Boolean rather than a primitive. The
			/// result is therefore a Java.Lang.Boolean peer, and is null when Java returns null.
			/// </summary>
			[Register ("checkedNextFlag", "(Ljava/lang/Object;)Ljava/lang/Boolean;", "GetCheckedNextFlag_Ljava_lang_Object_Handler")]
			public virtual unsafe global::Java.Lang.Boolean CheckedNextFlag (global::Java.Lang.Object p0)
			{
				if (id_checkedNextFlag_Ljava_lang_Object_ == IntPtr.Zero)
					id_checkedNextFlag_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "checkedNextFlag", "(Ljava/lang/Object;)Ljava/lang/Boolean;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (JNIEnv.CallObjectMethod (Handle, id_checkedNextFlag_Ljava_lang_Object_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "checkedNextFlag", "(Ljava/lang/Object;)Ljava/lang/Boolean;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Has the same shape as CheckedNextFlag, but wraps a java.lang.Float result.
			/// </summary>
			[Register ("checkedNextFloat", "(Ljava/lang/Object;)Ljava/lang/Float;", "GetCheckedNextFloat_Ljava_lang_Object_Handler")]
			public virtual unsafe global::Java.Lang.Float CheckedNextFloat (global::Java.Lang.Object p0)
			{
				if (id_checkedNextFloat_Ljava_lang_Object_ == IntPtr.Zero)
					id_checkedNextFloat_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "checkedNextFloat", "(Ljava/lang/Object;)Ljava/lang/Float;");
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (JNIEnv.CallObjectMethod (Handle, id_checkedNextFloat_Ljava_lang_Object_, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "checkedNextFloat", "(Ljava/lang/Object;)Ljava/lang/Float;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// consume has two overloads. This one sends a single char as a JNI char with no
			/// allocation, while the string overload below needs a local reference.
			/// </summary>
			[Register ("consume", "(C)Z", "GetConsume_CHandler")]
			public virtual unsafe bool Consume (char p0)
			{
				if (id_consume_C == IntPtr.Zero)
					id_consume_C = JNIEnv.GetMethodID (class_ref, "consume", "(C)Z");
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_consume_C, new JValue (p0));
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "consume", "(C)Z"), new JValue (p0));
			}

			[Register ("consume", "(Ljava/lang/String;)Z", "GetConsume_Ljava_lang_String_Handler")]
			public virtual unsafe bool Consume (string p0)
			{
				if (id_consume_Ljava_lang_String_ == IntPtr.Zero)
					id_consume_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "consume", "(Ljava/lang/String;)Z");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// The return inside try still runs the finally, so the local reference is
					// deleted after the boolean has been obtained.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_consume_Ljava_lang_String_, new JValue (native_p0));
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "consume", "(Ljava/lang/String;)Z"), new JValue (native_p0));
				} finally {
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// isEOL and isWhitespace take an int, signature (I)Z, so a char argument widens to its
			/// UTF-16 code value.
			/// </summary>
			[Register ("isEOL", "(I)Z", "GetIsEOL_IHandler")]
			public virtual unsafe bool IsEOL (int p0)
			{
				if (id_isEOL_I == IntPtr.Zero)
					id_isEOL_I = JNIEnv.GetMethodID (class_ref, "isEOL", "(I)Z");
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isEOL_I, new JValue (p0));
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isEOL", "(I)Z"), new JValue (p0));
			}

			[Register ("isWhitespace", "(I)Z", "GetIsWhitespace_IHandler")]
			public virtual unsafe bool IsWhitespace (int p0)
			{
				if (id_isWhitespace_I == IntPtr.Zero)
					id_isWhitespace_I = JNIEnv.GetMethodID (class_ref, "isWhitespace", "(I)Z");
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod (Handle, id_isWhitespace_I, new JValue (p0));
				else
					return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isWhitespace", "(I)Z"), new JValue (p0));
			}

			/// <summary>
			/// nextToken returns a Java string. JNIEnv.GetString converts it to a .NET string and,
			/// with TransferLocalRef, releases the Java reference.
			/// </summary>
			[Register ("nextToken", "(C)Ljava/lang/String;", "GetNextToken_CHandler")]
			public virtual unsafe string NextToken (char p0)
			{
				if (id_nextToken_C == IntPtr.Zero)
					id_nextToken_C = JNIEnv.GetMethodID (class_ref, "nextToken", "(C)Ljava/lang/String;");
				if (GetType () == ThresholdType)
					return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_nextToken_C, new JValue (p0)), JniHandleOwnership.TransferLocalRef);
				else
					return JNIEnv.GetString (JNIEnv.CallNonvirtualObjectMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "nextToken", "(C)Ljava/lang/String;"), new JValue (p0)), JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
