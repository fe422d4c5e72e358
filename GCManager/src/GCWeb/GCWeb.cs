/*
 * A SOAP client over HTTP for a remote service with five operations: download and upload of a GC
 * data set, and saving, checking, listing and fetching BNR files held as byte arrays. Each
 * operation has a blocking method built on Invoke and a Begin/End pair built on BeginInvoke and
 * EndInvoke. The blocking methods wait for the reply and return the first element of the results
 * array, cast to the declared type. The service address is chosen once in the constructor and is
 * kept in the Url property, which every call shares.
 */
namespace LanbeRel.GCWeb {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="GCWebServSoap", Namespace="http://webservice.example/GCWebServ/")]
    public class GCWebServ : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// A value under this key in the application settings overrides the built-in address; a
        /// null lookup means the key is missing, and then the fixed address is used instead.
        /// </summary>
        public GCWebServ() {
            string urlSetting = System.Configuration.ConfigurationSettings.AppSettings["GCManager.GCWeb.GCWebServ"];
            if ((urlSetting != null)) {
                this.Url = urlSetting + "";
            }
            else {
                this.Url = "http://webservice.example/GCWeb/GCWebServ.asmx";
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservice.example/GCWebServ/GetDataSet", RequestNamespace="http://webservice.example/GCWebServ/", ResponseNamespace="http://webservice.example/GCWebServ/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GC GetDataSet() {
            // Invoke finds this method's SOAP attribute by the name "GetDataSet", sends the
            // request and blocks until the reply arrives; a server fault is thrown as an
            // exception, so the cast below runs only after a successful reply.
            object[] results = this.Invoke("GetDataSet", new object[0]);
            return ((GC)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetDataSet(System.AsyncCallback callback, object asyncState) {
            // Returns at once; the callback runs when the reply arrives, and asyncState is handed
            // back through the returned IAsyncResult.
            return this.BeginInvoke("GetDataSet", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public GC EndGetDataSet(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running and rethrows any failure; it must
            // receive the IAsyncResult returned by BeginGetDataSet.
            object[] results = this.EndInvoke(asyncResult);
            return ((GC)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservice.example/GCWebServ/SetDataSet", RequestNamespace="http://webservice.example/GCWebServ/", ResponseNamespace="http://webservice.example/GCWebServ/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SetDataSet(GC g, string user, string pass) {
            // The array order must match the parameter order g, user, pass, because Invoke pairs
            // the values with this method's parameters by position; the credentials travel as
            // ordinary message parameters.
            this.Invoke("SetDataSet", new object[] {
                        g,
                        user,
                        pass});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSetDataSet(GC g, string user, string pass, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetDataSet", new object[] {
                        g,
                        user,
                        pass}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSetDataSet(System.IAsyncResult asyncResult) {
            // The operation returns nothing, but EndInvoke is still needed to complete the call
            // and to surface any error it raised.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservice.example/GCWebServ/SaveBNR", RequestNamespace="http://webservice.example/GCWebServ/", ResponseNamespace="http://webservice.example/GCWebServ/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SaveBNR(string filename, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] file) {
            // Because of the XmlElement attribute with base64Binary, the byte array is sent as one
            // base64 text element named by the file parameter.
            this.Invoke("SaveBNR", new object[] {
                        filename,
                        file});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSaveBNR(string filename, byte[] file, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveBNR", new object[] {
                        filename,
                        file}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSaveBNR(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservice.example/GCWebServ/CheckBNR", RequestNamespace="http://webservice.example/GCWebServ/", ResponseNamespace="http://webservice.example/GCWebServ/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckBNR(string filename) {
            // The single reply value is unboxed to bool; a reply that cannot be read as a bool
            // fails with an exception instead of returning false.
            object[] results = this.Invoke("CheckBNR", new object[] {
                        filename});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckBNR(string filename, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckBNR", new object[] {
                        filename}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndCheckBNR(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservice.example/GCWebServ/GetBNRList", RequestNamespace="http://webservice.example/GCWebServ/", ResponseNamespace="http://webservice.example/GCWebServ/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetBNRList() {
            // This call takes no arguments, so an empty object array is passed; the reply is cast
            // as a whole to a string array.
            object[] results = this.Invoke("GetBNRList", new object[0]);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetBNRList(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetBNRList", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public string[] EndGetBNRList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://webservice.example/GCWebServ/GetBNR", RequestNamespace="http://webservice.example/GCWebServ/", ResponseNamespace="http://webservice.example/GCWebServ/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] GetBNR(string bnr) {
            // The return attribute makes the base64 reply element decode back into a byte array
            // before the cast.
            object[] results = this.Invoke("GetBNR", new object[] {
                        bnr});
            return ((byte[])(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetBNR(string bnr, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetBNR", new object[] {
                        bnr}, callback, asyncState);
        }
        
        /// <remarks/>
        public byte[] EndGetBNR(System.IAsyncResult asyncResult) {
            // It must receive the IAsyncResult from BeginGetBNR; the decoded bytes come back at
            // index 0 in the same way as in the blocking GetBNR.
            object[] results = this.EndInvoke(asyncResult);
            return ((byte[])(results[0]));
        }
    }
}
