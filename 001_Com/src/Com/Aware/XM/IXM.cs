using System;
using Android.Runtime;

namespace Com.Aware.XM {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']"
	[global::Android.Runtime.Register ("com/aware/xm/IXM", "", "Com.Aware.XM.IXMInvoker")]
	public partial interface IXM : global::Android.Runtime.IJavaObject, IDisposable {

		string Acknowledgments {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='getAcknowledgments' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getAcknowledgments", "()Ljava/lang/String;", "GetGetAcknowledgmentsHandler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")] get;
		}

		int ErrorCount {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='getErrorCount' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getErrorCount", "()I", "GetGetErrorCountHandler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")] get;
		}

		int Version {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='getVersion' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getVersion", "()I", "GetGetVersionHandler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")] get;
		}

		string VersionString {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='getVersionString' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getVersionString", "()Ljava/lang/String;", "GetGetVersionStringHandler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='addFingerViews' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]'] and parameter[3][@type='com.aware.xm.Templ']]"
		[global::Android.Runtime.Register ("addFingerViews", "([B[BLcom/aware/xm/Templ;)[B", "GetAddFingerViews_arrayBarrayBLcom_aware_xm_Templ_Handler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		byte[] AddFingerViews (byte[] p0, byte[] p1, global::Com.Aware.XM.Templ p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='analyze' and count(parameter)=0]"
		[global::Android.Runtime.Register ("analyze", "()I", "GetAnalyzeHandler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int Analyze ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='createSingleViewTemplate' and count(parameter)=3 and parameter[1][@type='byte[]'] and parameter[2][@type='com.aware.xm.Templ'] and parameter[3][@type='int']]"
		[global::Android.Runtime.Register ("createSingleViewTemplate", "([BLcom/aware/xm/Templ;I)[B", "GetCreateSingleViewTemplate_arrayBLcom_aware_xm_Templ_IHandler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		byte[] CreateSingleViewTemplate (byte[] p0, global::Com.Aware.XM.Templ p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='destroy' and count(parameter)=0]"
		[global::Android.Runtime.Register ("destroy", "()V", "GetDestroyHandler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		void Destroy ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='formatMatch' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='com.aware.xm.Templ']]"
		[global::Android.Runtime.Register ("formatMatch", "([BLcom/aware/xm/Templ;)I", "GetFormatMatch_arrayBLcom_aware_xm_Templ_Handler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int FormatMatch (byte[] p0, global::Com.Aware.XM.Templ p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='formatMatchFile' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.aware.xm.Templ']]"
		[global::Android.Runtime.Register ("formatMatchFile", "(Ljava/lang/String;Lcom/aware/xm/Templ;)I", "GetFormatMatchFile_Ljava_lang_String_Lcom_aware_xm_Templ_Handler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int FormatMatchFile (string p0, global::Com.Aware.XM.Templ p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='formatMatchTemplateFiles' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.aware.xm.Templ'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.aware.xm.Templ']]"
		[global::Android.Runtime.Register ("formatMatchTemplateFiles", "(Ljava/lang/String;Lcom/aware/xm/Templ;Ljava/lang/String;Lcom/aware/xm/Templ;)I", "GetFormatMatchTemplateFiles_Ljava_lang_String_Lcom_aware_xm_Templ_Ljava_lang_String_Lcom_aware_xm_Templ_Handler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int FormatMatchTemplateFiles (string p0, global::Com.Aware.XM.Templ p1, string p2, global::Com.Aware.XM.Templ p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='formatMatchTemplates' and count(parameter)=4 and parameter[1][@type='byte[]'] and parameter[2][@type='com.aware.xm.Templ'] and parameter[3][@type='byte[]'] and parameter[4][@type='com.aware.xm.Templ']]"
		[global::Android.Runtime.Register ("formatMatchTemplates", "([BLcom/aware/xm/Templ;[BLcom/aware/xm/Templ;)I", "GetFormatMatchTemplates_arrayBLcom_aware_xm_Templ_arrayBLcom_aware_xm_Templ_Handler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int FormatMatchTemplates (byte[] p0, global::Com.Aware.XM.Templ p1, byte[] p2, global::Com.Aware.XM.Templ p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='getCoreDeltaValue' and count(parameter)=2 and parameter[1][@type='com.aware.xm.Cdprop'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("getCoreDeltaValue", "(Lcom/aware/xm/Cdprop;I)I", "GetGetCoreDeltaValue_Lcom_aware_xm_Cdprop_IHandler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int GetCoreDeltaValue (global::Com.Aware.XM.Cdprop p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='getErrorCode' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getErrorCode", "(I)I", "GetGetErrorCode_IHandler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int GetErrorCode (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='getErrorDescription' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getErrorDescription", "(I)Ljava/lang/String;", "GetGetErrorDescription_IHandler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		string GetErrorDescription (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='getErrorDetails' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getErrorDetails", "(I)Ljava/lang/String;", "GetGetErrorDetails_IHandler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		string GetErrorDetails (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='getErrorName' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getErrorName", "(I)Ljava/lang/String;", "GetGetErrorName_IHandler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		string GetErrorName (int p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='getFormattedImage' and count(parameter)=1 and parameter[1][@type='com.aware.xm.Ifmt']]"
		[global::Android.Runtime.Register ("getFormattedImage", "(Lcom/aware/xm/Ifmt;)[B", "GetGetFormattedImage_Lcom_aware_xm_Ifmt_Handler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		byte[] GetFormattedImage (global::Com.Aware.XM.Ifmt p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='getImageValue' and count(parameter)=1 and parameter[1][@type='com.aware.xm.Iprop']]"
		[global::Android.Runtime.Register ("getImageValue", "(Lcom/aware/xm/Iprop;)I", "GetGetImageValue_Lcom_aware_xm_Iprop_Handler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int GetImageValue (global::Com.Aware.XM.Iprop p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='getMinutiaValue' and count(parameter)=2 and parameter[1][@type='com.aware.xm.Mprop'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("getMinutiaValue", "(Lcom/aware/xm/Mprop;I)I", "GetGetMinutiaValue_Lcom_aware_xm_Mprop_IHandler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int GetMinutiaValue (global::Com.Aware.XM.Mprop p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='getNumFingerViews' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='com.aware.xm.Templ']]"
		[global::Android.Runtime.Register ("getNumFingerViews", "([BLcom/aware/xm/Templ;)I", "GetGetNumFingerViews_arrayBLcom_aware_xm_Templ_Handler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int GetNumFingerViews (byte[] p0, global::Com.Aware.XM.Templ p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='getTemplate' and count(parameter)=1 and parameter[1][@type='com.aware.xm.Templ']]"
		[global::Android.Runtime.Register ("getTemplate", "(Lcom/aware/xm/Templ;)[B", "GetGetTemplate_Lcom_aware_xm_Templ_Handler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		byte[] GetTemplate (global::Com.Aware.XM.Templ p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='match' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("match", "([B)I", "GetMatch_arrayBHandler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int Match (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='matchFile' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("matchFile", "(Ljava/lang/String;)I", "GetMatchFile_Ljava_lang_String_Handler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int MatchFile (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='matchTemplateFiles' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("matchTemplateFiles", "(Ljava/lang/String;Ljava/lang/String;)I", "GetMatchTemplateFiles_Ljava_lang_String_Ljava_lang_String_Handler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int MatchTemplateFiles (string p0, string p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='matchTemplates' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='byte[]']]"
		[global::Android.Runtime.Register ("matchTemplates", "([B[B)I", "GetMatchTemplates_arrayBarrayBHandler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int MatchTemplates (byte[] p0, byte[] p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='readImage' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("readImage", "(Ljava/lang/String;)I", "GetReadImage_Ljava_lang_String_Handler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int ReadImage (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='readImageRaw' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("readImageRaw", "(IIILjava/lang/String;)I", "GetReadImageRaw_IIILjava_lang_String_Handler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int ReadImageRaw (int p0, int p1, int p2, string p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='readInputTemplate' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.aware.xm.Templ']]"
		[global::Android.Runtime.Register ("readInputTemplate", "(Ljava/lang/String;Lcom/aware/xm/Templ;)I", "GetReadInputTemplate_Ljava_lang_String_Lcom_aware_xm_Templ_Handler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int ReadInputTemplate (string p0, global::Com.Aware.XM.Templ p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='setExtractionMode' and count(parameter)=1 and parameter[1][@type='com.aware.xm.ExtractionMode']]"
		[global::Android.Runtime.Register ("setExtractionMode", "(Lcom/aware/xm/ExtractionMode;)I", "GetSetExtractionMode_Lcom_aware_xm_ExtractionMode_Handler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int SetExtractionMode (global::Com.Aware.XM.ExtractionMode p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='setImage' and count(parameter)=1 and parameter[1][@type='byte[]']]"
		[global::Android.Runtime.Register ("setImage", "([B)I", "GetSetImage_arrayBHandler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int SetImage (byte[] p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='setImageRaw' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='byte[]']]"
		[global::Android.Runtime.Register ("setImageRaw", "(III[B)I", "GetSetImageRaw_IIIarrayBHandler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int SetImageRaw (int p0, int p1, int p2, byte[] p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='setImageValue' and count(parameter)=2 and parameter[1][@type='com.aware.xm.Iprop'] and parameter[2][@type='int']]"
		[global::Android.Runtime.Register ("setImageValue", "(Lcom/aware/xm/Iprop;I)I", "GetSetImageValue_Lcom_aware_xm_Iprop_IHandler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int SetImageValue (global::Com.Aware.XM.Iprop p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='setInputTemplate' and count(parameter)=2 and parameter[1][@type='byte[]'] and parameter[2][@type='com.aware.xm.Templ']]"
		[global::Android.Runtime.Register ("setInputTemplate", "([BLcom/aware/xm/Templ;)I", "GetSetInputTemplate_arrayBLcom_aware_xm_Templ_Handler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int SetInputTemplate (byte[] p0, global::Com.Aware.XM.Templ p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.aware.xm']/interface[@name='IXM']/method[@name='writeTemplate' and count(parameter)=2 and parameter[1][@type='com.aware.xm.Templ'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("writeTemplate", "(Lcom/aware/xm/Templ;Ljava/lang/String;)I", "GetWriteTemplate_Lcom_aware_xm_Templ_Ljava_lang_String_Handler:Com.Aware.XM.IXMInvoker, Com.Aware.XM")]
		int WriteTemplate (global::Com.Aware.XM.Templ p0, string p1);
	}
}
