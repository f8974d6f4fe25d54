/*
 * Talks to the inventory server over HTTP: each call POSTs a JSON request to the stored server URL
 * plus a path and parses the JSON answer. Company, device ID and stored terminal password are
 * reread from PopisRegistry before each public call, so settings saved in the meantime apply to an
 * existing instance. DobaviPodatkeWeb downloads the current inventory into the Global stores, and
 * PosaljiPodatkePopisa uploads assets and marks them sent only after the server accepts them. An
 * error response that carries a body surfaces as an ApplicationException with the server's
 * message.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Popis_ValviVia
{
    public class Web
    {
        private string _baseUrl;
        private string _firma;
        /// <summary>
        /// Read once in the constructor, then compared with the version the server reports.
        /// </summary>
        private int _terminalVerzija;
        /// <summary>
        /// Holds the encrypted text as stored, not the decrypted password.
        /// </summary>
        private string _terminalLozinka;
        private string _serijskiBroj;

        public Web()
        {
            RefreshDataFromRegistry();
            _terminalVerzija = Program.GetProductVersion();
        }

        private void RefreshDataFromRegistry()
        {
            _baseUrl = PopisRegistry.GetServer();
            _firma = PopisRegistry.GetFirma();
            _terminalLozinka = PopisRegistry.GetTerminalLozinka();
            _serijskiBroj = PopisRegistry.GetUredjajId();
        }

        private TRes Post<TReq, TRes>(string url, TReq req)
        {
            try
            {

                // The default cursor is restored on the success path and in both catch blocks.
                Cursor.Current = Cursors.WaitCursor;

                var urlFull = _baseUrl + url;
                var web = (HttpWebRequest)WebRequest.Create(urlFull);

                var jsonString = JsonConvert.SerializeObject(req);
                var toSend = Encoding.UTF8.GetBytes(jsonString);

                web.Method = "POST";
                web.ContentType = "application/json; charset=utf-8"; //we will send JSON
                web.AllowWriteStreamBuffering = true;
                web.KeepAlive = false;
                web.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;

                // HttpWebRequest needs the length set before GetRequestStream is called.
                web.ContentLength = toSend.Length;


                using (Stream newStream = web.GetRequestStream())
                {
                    //Send the data.
                    newStream.Write(toSend, 0, toSend.Length);
                }

                // Error status codes do not return here; GetResponse throws a WebException that
                // carries the response.
                HttpWebResponse webResponse = web.GetResponse() as HttpWebResponse;

                TRes result;
                using (Stream stream = webResponse.GetResponseStream())
                {
                    var streamReader = new StreamReader(stream, System.Text.Encoding.UTF8);
                    var value = streamReader.ReadToEnd();
                    result = JsonConvert.DeserializeObject<TRes>(value);
                }

                Cursor.Current = Cursors.Default;

                return result;
            }
            catch (WebException ex)
            {
                Cursor.Current = Cursors.Default;

                if (ex.Response == null)
                {
                    // No answer at all: the screens tell this apart from a server's ApplicationException.
                    throw;
                }

                var respErr = new ResponseError();

                using (var stream = ex.Response.GetResponseStream())
                {
                    var streamReader = new StreamReader(stream, System.Text.Encoding.UTF8);
                    var value = streamReader.ReadToEnd();
                    try
                    {
                        respErr = JsonConvert.DeserializeObject<ResponseError>(value);
                    }
                    catch (JsonException)
                    {
                        // Not the server's JSON error: the status line below is shown instead.
                    }
                }

                // A body that deserializes to null, or one with no ResponseStatus or Message,
                // falls back to the WebException's own message. This exception is thrown from
                // inside a catch block, so the catch below does not intercept it.
                throw new ApplicationException(respErr?.ResponseStatus?.Message ?? ex.Message);
            }
            catch (Exception)
            {
                Cursor.Current = Cursors.Default;
                throw;
            }
        }

        public Global.WebResponseStatus DobaviPodatkeWeb()
        {
            RefreshDataFromRegistry();
            var req = new PosaljiPodatkeTerminaluRequest
            {
                Firma = _firma,
                SerijskiBroj = _serijskiBroj,
                TerminalLozinka = _terminalLozinka,
            };

            var resp = Post<PosaljiPodatkeTerminaluRequest, PosaljiPodatkeTerminaluResponse>("/terminal/podaci/", req);
            // Any difference, older or newer, stops the download before local data is touched.
            if (resp.TerminalVerzija != _terminalVerzija)
            {
                return Global.WebResponseStatus.NovaVerzijaTerminalSoftvera;
            }

            // A PopisId of 0 from the server means no inventory is open.
            if (resp.PopisId == 0)
            {
                return Global.WebResponseStatus.NijeZapocetPopis;
            }

            // A local PopisId of 0 means nothing has been downloaded yet, so any server ID is
            // accepted. A different non-zero ID means the server has opened another inventory, and
            // local data is left unchanged.
            if (Global.PodaciPopisa.PopisId != 0 && resp.PopisId != Global.PodaciPopisa.PopisId)
            {
                return Global.WebResponseStatus.OtvorenJeNoviPopis;
            }

            // Post has already restored the default cursor, so the wait cursor is set again for
            // the local saving.
            Cursor.Current = Cursors.WaitCursor;

            // Each store is saved and then reloaded, so the in-memory Global copies match what was
            // just written.
            Global.PodaciPopisa.SnimiPodatkePopisa(resp.PopisId, resp.AdminLozinka);
            Global.PodaciPopisa.UcitajPodatkePopisa();

            Global.Lokacije.SnimiLokacijeWeb(resp.Lokacije);
            Global.Lokacije.UcitajLokacije();

            Global.OsnovnaSredstva.SnimiOsnovnaSredstvaWeb(resp.OsnovnaSredstva);
            Global.OsnovnaSredstva.UcitajOsnovnaSredstva();

            Cursor.Current = Cursors.Default;
            return Global.WebResponseStatus.Ok;
        }

        public void PosaljiPodatkePopisa()
        {
            RefreshDataFromRegistry();
            var req = new ObradiPodatkeTerminalaRequest
            {
                Firma = _firma,
                SerijskiBroj = _serijskiBroj,
                TerminalLozinka = _terminalLozinka,
                PopisId = Global.PodaciPopisa.PopisId,
                OsnovnaSredstva = Global.OsnovnaSredstva.UcitajOsnovnaSredstvaZaSlanje()
            };
            // The response content is not used; reaching the next line means the server answered
            // without an error status.
            Post<ObradiPodatkeTerminalaRequest, ObradiPodatkeTerminalaResponse>("/terminal/obradjeniPodaci", req);

            Cursor.Current = Cursors.WaitCursor;
            // Runs only after Post returns normally; if Post throws, nothing is marked as sent.
            Global.OsnovnaSredstva.PostaviPoslataOsnovnaSredstva();
            Cursor.Current = Cursors.Default;
        }
    }
}
