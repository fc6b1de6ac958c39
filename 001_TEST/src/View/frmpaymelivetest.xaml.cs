/*
 * A WPF window runs a test sequence against an HTTP payment API through RestSharp. The steps are:
 * get a token, create a signed payment request and show its link as a QR image, query the request
 * status, look up a transaction id, and send a refund. Steps share their state through the
 * window's text boxes. start stores the token, the key copies, the request id and the body.
 * btnGPRS_Click reads those boxes and fills txttransactionId, and btnRefund_Click reads that box,
 * so a run4_x click must come before the status check and the status check before the refund.
 * Signed calls pair a SHA-256 body digest from PayMe_digest with an HMAC-SHA256 signature from one
 * of the PayMe_signature builders over a fixed header string, and every request and response is
 * appended to the response box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Navigation;
using System.Windows.Threading;
using MessageBox = System.Windows.Forms.MessageBox;

namespace TEST.View
{
    public partial class frmPayMeLiveTest : Window
    {

        DispatcherTimer _timer;
        TimeSpan _time;

        public frmPayMeLiveTest()
        {
            this.InitializeComponent();
            // MessageBox.Show is modal and runs during construction, so the warning appears before
            // the caller can show this window.
            MessageBox.Show("抱歉! 如果輸入錯誤, 系統會自動關閉. ");
        }

        //HyperLink For Brower Click
        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The link's absolute URI goes to Process.Start, and marking the routed event handled
            // stops other handlers from acting on it.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        //PayMe1
        public string PayMe1(string paymepaymeapi_base_url, string paymeclient_id, string paymeclient_secret)
        {
            // The same version literal is hard-coded again inside each signature builder; the
            // header value and the signed text must agree, so change them together.
            string paymeapi_version = "0.12";

            string paymeaccess_token = "";

            // PayMe1 gets an access token by POSTing the client id and secret to the base URL plus
            // /oauth2/token, then returns the token text cut out of the JSON reply.
            response.Text += "Get Access Token\n";
            var PayMeClient = new RestSharp.RestClient(paymepaymeapi_base_url + "/oauth2/token");
            response.Text += "Request Url :" + paymepaymeapi_base_url + "/oauth2/token" + "\n";
            // In RestSharp a timeout of -1 means no limit, so Execute waits as long as the server
            // takes.
            PayMeClient.Timeout = -1;
            var PayMeRequest = new RestSharp.RestRequest(RestSharp.Method.POST);
            response.Text += "Request Reader :";


            PayMeRequest.AddHeader("Api-Version", paymeapi_version);
            PayMeRequest.AddHeader("Accept", "application/json");
            PayMeRequest.AddHeader("content-type", "application/x-www-form-urlencoded");
            // On a POST with no body set, RestSharp sends these parameters form-encoded in the
            // body, which matches the content-type header above.
            PayMeRequest.AddParameter("client_id", paymeclient_id);
            PayMeRequest.AddParameter("client_secret", paymeclient_secret);

            // Every header and both credentials are echoed to the response box, each as name=value
            // text, before the request is sent.
            foreach (var item in PayMeRequest.Parameters)
            {
                response.Text += "\n" + item;

            }
            RestSharp.IRestResponse PayMeResponse = PayMeClient.Execute(PayMeRequest);
            response.Text += "\n\nResponse\n" + PayMeResponse.Content + "\n";
            // The token is whatever follows the first `Token":` up to the next `",`, with quotes
            // removed. For example, `{"accessToken":"abc1","expiresIn":...}` yields `"abc1` and
            // then `abc1`. If either marker is missing, the result is "".
            return paymeaccess_token = getBetween(PayMeResponse.Content, "Token\":", "\",").Replace("\"", "");
        }

        //PayMe2
        public string PayMe2(string paymeaccess_token, string paymepaymeapi_base_url, string paymesigning_key_id, string paymesigning_key, string paymebody,
            string paymeutc_now, string paymentRequestId, string payxmi)
        {
            // PayMe2 digests the body, signs the request, POSTs the JSON body, turns the returned
            // webLink into a QR image in a new window and returns the paymentRequestId from the
            // reply.
            response.Text += "Create Payment Request\n";

            // A new GUID is made for each call; it is sent as Trace-Id and also sits inside the
            // signed text, so both must use this one value.
            string paymetrace_id = Guid.NewGuid().ToString();
            string paymeapi_version = "0.12";

            string paymedigest = PayMe_digest(paymebody);
            // Passing 2 makes the signer use "post" and include the digest line. start passes ""
            // as the request id, so the signed target ends in "/payments/paymentrequests/", the
            // same path as the URL below.
            string paymesignature = PayMe_signature(2, paymeaccess_token, paymesigning_key_id, paymesigning_key, paymedigest, paymetrace_id, paymeutc_now, paymentRequestId);

            var PayMeClient = new RestSharp.RestClient(paymepaymeapi_base_url + "/payments/paymentrequests/");
            response.Text += "Request Url :" + paymepaymeapi_base_url + "/payments/paymentrequests/" + "\n";
            PayMeClient.Timeout = -1;
            var PayMeRequest = new RestSharp.RestRequest(RestSharp.Method.POST);
            response.Text += "Request Reader :";

            // The Authorization value must be built exactly as the signer builds its authorization
            // line, because the server checks the signature against the header text.
            PayMeRequest.AddHeader("Authorization", "Bearer" + paymeaccess_token);
            PayMeRequest.AddHeader("Api-Version", paymeapi_version);
            PayMeRequest.AddHeader("Accept", "application/json");
            PayMeRequest.AddHeader("content-type", "application/json");
            PayMeRequest.AddHeader("Accept-Language", "en-US");
            PayMeRequest.AddHeader("Trace-Id", paymetrace_id);
            PayMeRequest.AddHeader("Request-Date-Time", paymeutc_now);
            PayMeRequest.AddHeader("Signature", paymesignature);
            PayMeRequest.AddHeader("Digest", paymedigest);
            PayMeRequest.AddHeader("X-HSBC-Device-Id", System.Environment.MachineName);
            PayMeRequest.AddHeader("X-HSBC-Merchant-Id", payxmi);
            // For a RequestBody parameter, RestSharp uses the parameter name as the body's content
            // type and sends paymebody unchanged; the digest was computed over this exact string.
            PayMeRequest.AddParameter("application/json", paymebody, RestSharp.ParameterType.RequestBody);

            foreach (var item in PayMeRequest.Parameters)
            {
                response.Text += "\n" + item;

            }
            RestSharp.IRestResponse PayMeResponse = PayMeClient.Execute(PayMeRequest);
            response.Text += "\n\nResponse\n" + PayMeResponse.Content + "\n\n";

            // The link is the text between `webLink":"` and the next `","`. If no `","` follows,
            // for example when webLink is the last field, getBetween returns "" and the QR encodes
            // an empty string.
            string webLink = getBetween(PayMeResponse.Content.ToString(), "webLink\":\"", "\",\"");

            string FullName;

            // CreateDirectory also creates any missing parent folders; the check only skips it
            // when the folder already exists.
            var File = @"C:\TELVANEX\Image\QR\";
            if (!System.IO.Directory.Exists(File))
            {
                System.IO.Directory.CreateDirectory(File);
            }
            // Names carry the time to the second, so two requests made within the same second
            // write to the same file.
            FullName = File + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "PayMe_QR.jpeg";

            QRCoder.QRCodeGenerator qrGenerator = new QRCoder.QRCodeGenerator();
            // Error correction level Q lets the code survive roughly a quarter of damaged modules,
            // which leaves room for the icon drawn over the centre.
            QRCoder.QRCodeData qrCodeData = qrGenerator.CreateQrCode(webLink, QRCoder.QRCodeGenerator.ECCLevel.Q);
            QRCoder.QRCode qrCode = new QRCoder.QRCode(qrCodeData);
            // The icon path is relative to the current working directory. GetGraphic draws 20
            // pixels per module in red on white, sizes the icon at 20 percent of the image with a
            // 6-pixel border, and adds the quiet zone. Both bitmaps are disposed once Save
            // returns.
            using (System.Drawing.Bitmap icon = (System.Drawing.Bitmap)System.Drawing.Image.FromFile(@".\image\System\PayMe-Icon-192.png"))
            using (System.Drawing.Bitmap qrCodeImage = qrCode.GetGraphic(20, System.Drawing.Color.Red, System.Drawing.Color.White, icon, 20, 6, true))
                qrCodeImage.Save(FullName, System.Drawing.Imaging.ImageFormat.Jpeg);

            // The second window is shown first and then filled: the QR image is loaded back from
            // the saved file and the raw link is shown as text.
            frmPayMeLiveTest2 op1 = new frmPayMeLiveTest2();
            op1.Show();

            op1.imgQR_p.Source = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(FullName));
            op1.lbl_payme_code.Content = webLink.ToString();

            // The reply is parsed like the token: `"paymentRequestId":"r42",` gives `"r42` and
            // then `r42`. start stores this value in txtpaymentRequestId for the status query.
            return paymentRequestId = getBetween(PayMeResponse.Content, "paymentRequestId\":", "\",").Replace("\"", "");

        }


        //左上角
        private static bool IsFinderPattern(int x, int y, int matrixSize)
        {
            // The function marks the 9×9 corner regions of a square matrix, one each at top-left,
            // top-right and bottom-left. With matrixSize 25, x must exceed 16 for the top-right
            // check, so x=16 gives false and x=17 gives true.
            int finderSize = 9; // Adjust the size of the QR finder pattern
            if (x < finderSize && y < finderSize)
                return true; // Top-left corner
            else if (x > matrixSize - finderSize && y < finderSize)
                return true; // Top-right corner
            else if (x < finderSize && y > matrixSize - finderSize)
                return true; // Bottom-left corner
            else
                return false;
        }

        private static void DrawFinderPatternCircleStyle(System.Drawing.Graphics graphics, int x, int y, int circleDiameter, System.Drawing.Color color)
        {
            // The three circles follow the 7:5:3 ring proportions of a QR finder pattern. With a
            // diameter of 70, the white circle is 50 wide inset by 10 and the inner circle is 30
            // wide inset by 20, and all three are centred at 35.
            int whiteSize = circleDiameter * 5 / 7;
            int whiteRound = circleDiameter / 7;
            int colorSize = circleDiameter * 3 / 7;
            int colorRound = circleDiameter * 2 / 7;

            graphics.FillEllipse(new System.Drawing.SolidBrush(color), x, y, circleDiameter, circleDiameter);
            graphics.FillEllipse(System.Drawing.Brushes.White, x + whiteRound, y + whiteRound, whiteSize, whiteSize); // Inner whiteRound
            graphics.FillEllipse(new System.Drawing.SolidBrush(color), x + colorRound, y + colorRound, colorSize, colorSize); // Innermost circle color
        }


        //PayMe3
        public string PayMe3(string paymeaccess_token, string paymepaymeapi_base_url, string paymesigning_key_id, string paymesigning_key, string paymebody, string paymeutc_now, string paymentRequestId)
        {
            // PayMe3 GETs the status of one payment request and returns its statusDescription
            // text.
            string paymetrace_id = Guid.NewGuid().ToString();

            string paymeapi_version = "0.12";

            string descriptor = "";

            string paymedigest = PayMe_digest(paymebody);
            // Passing 3 makes the signer write "get" and leave out the digest line, which fits
            // this request sending no Digest header.
            string paymesignature = PayMe_signature(3, paymeaccess_token, paymesigning_key_id, paymesigning_key, paymedigest, paymetrace_id, paymeutc_now, paymentRequestId);

            // The request id is appended both here and, by the signer, to the signed target, so
            // the URL path and the signed path stay identical.
            var PayMeClient = new RestSharp.RestClient(paymepaymeapi_base_url + "/payments/paymentrequests/" + paymentRequestId);
            response.Text += "Request Url :" + paymepaymeapi_base_url + "/payments/paymentrequests/" + paymentRequestId + "\n";
            PayMeClient.Timeout = -1;
            var PayMeRequest = new RestSharp.RestRequest(RestSharp.Method.GET);
            PayMeRequest.AddHeader("Authorization", "Bearer" + paymeaccess_token);
            PayMeRequest.AddHeader("Api-Version", paymeapi_version);
            PayMeRequest.AddHeader("Accept", "application/json");
            PayMeRequest.AddHeader("content-type", "application/json");
            PayMeRequest.AddHeader("Accept-Language", "en-US");
            PayMeRequest.AddHeader("Trace-Id", paymetrace_id);
            PayMeRequest.AddHeader("Request-Date-Time", paymeutc_now);
            PayMeRequest.AddHeader("Signature", paymesignature);

            foreach (var item in PayMeRequest.Parameters)
            {
                response.Text += "\n" + item;

            }
            RestSharp.IRestResponse PayMeResponse = PayMeClient.Execute(PayMeRequest);
            response.Text += "\n\nResponse\n" + PayMeResponse.Content + "\n\n";


            // The marker includes the opening quote of the key. A reply containing
            // `"statusDescription":"Ok",` gives `"Ok` and then `Ok`; a reply without that key
            // gives "".
            return descriptor = getBetween(PayMeResponse.Content, "\"statusDescription\":", "\",").Replace("\"", "");
        }


        //PayMe6
        public string PayMe6(string paymeaccess_token, string paymepaymeapi_base_url, string paymesigning_key_id, string paymesigning_key, string paymebody, string paymeutc_now, string paymentRequestId)
        {
            // PayMe6 GETs /payments/transactions and returns the first transactionId found in the
            // reply.
            string paymetrace_id = Guid.NewGuid().ToString();

            string paymeapi_version = "0.12";

            string transactionId = "";

            string paymedigest = PayMe_digest(paymebody);
            // This signer signs the path "/payments/transactions" with no trailing slash or id,
            // matching the URL built just below.
            string paymesignature = PayMe_signature_PayMe6(3, paymeaccess_token, paymesigning_key_id, paymesigning_key, paymedigest, paymetrace_id, paymeutc_now);

            var PayMeClient = new RestSharp.RestClient(paymepaymeapi_base_url + "/payments/transactions");
            response.Text += "Request Url :" + paymepaymeapi_base_url + "/payments/transactions" + "\n";
            PayMeClient.Timeout = -1;
            var PayMeRequest = new RestSharp.RestRequest(RestSharp.Method.GET);
            PayMeRequest.AddHeader("Authorization", "Bearer" + paymeaccess_token);
            PayMeRequest.AddHeader("Api-Version", paymeapi_version);
            PayMeRequest.AddHeader("Accept", "application/json");
            PayMeRequest.AddHeader("content-type", "application/json");
            PayMeRequest.AddHeader("Accept-Language", "en-US");
            PayMeRequest.AddHeader("Trace-Id", paymetrace_id);
            PayMeRequest.AddHeader("Request-Date-Time", paymeutc_now);
            PayMeRequest.AddHeader("Signature", paymesignature);

            foreach (var item in PayMeRequest.Parameters)
            {
                response.Text += "\n" + item;

            }
            RestSharp.IRestResponse PayMeResponse = PayMeClient.Execute(PayMeRequest);
            response.Text += "\n\nResponse\n" + PayMeResponse.Content + "\n\n";

            // getBetween takes the first match, so when the reply lists several transactions, the
            // id that appears first is returned.
            return transactionId = getBetween(PayMeResponse.Content, "transactionId\":", "\",").Replace("\"", "");
        }
        //PayMe_signature
        public string PayMe_signature(int paymeid, string paymeaccess_token, string paymesigning_key_id, string paymesigning_key, string paymedigest, string paymetrace_id, string paymeutc_now, string paymentRequestId)
        {
            // The signed text is five newline-separated lines (request target, api-version,
            // request-date-time, trace-id, authorization), plus a digest line when paymeid is 2.
            // It is hashed with HMAC-SHA256 and sent in base64 inside a
            // keyId/algorithm/headers/signature string. The order of names in headers="..." must
            // match the order of the lines.
            string paymeapi_version = "0.12";
            string paymealgorithm = "hmac-sha256";
            string paymedigest2 = "CryptoJS.enc.Base64.stringify(hash)";

            string paymesignature = "";
            string paymehash = "(request-target): ";

            // Any id other than 2, including the 3 used for status queries, produces a "get"
            // target.
            if (paymeid == 2)
                paymehash += "post ";
            else
                paymehash += "get ";

            paymehash += "/payments/paymentrequests/";
            // For creation the id is "", leaving just the collection path followed by a newline;
            // for a status query it is the request's id.
            paymehash += (paymentRequestId + "\n");
            paymehash += ("api-version: " + paymeapi_version + "\n");
            paymehash += ("request-date-time: " + paymeutc_now + "\n");
            paymehash += ("trace-id: " + paymetrace_id + "\n");
            paymehash += ("authorization: Bearer" + paymeaccess_token);
            if (paymeid == 2)
                paymehash += "\ndigest: " + paymedigest;

            // The signing key box must hold base64 text; otherwise Convert throws FormatException,
            // and nothing here catches it.
            byte[] key = System.Convert.FromBase64String(paymesigning_key);

            using (var hmacsha = new System.Security.Cryptography.HMACSHA256(key))
            {
                // The text is hashed as UTF-8 bytes, and the 32-byte result becomes a 44-character
                // base64 signature.
                byte[] hash = hmacsha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(paymehash));
                paymesignature = System.Convert.ToBase64String(hash);
            }

            paymedigest2 = "keyId=\"" + paymesigning_key_id + "\",algorithm=\"" + paymealgorithm + "\",headers=\"(request-target) Api-Version Request-Date-Time Trace-Id Authorization";

            // " Digest" is added to the header list only in the same case that added the digest
            // line, so the list and the signed text stay matched.
            if (paymeid == 2)
                paymedigest2 += " Digest";

            paymedigest2 += ("\",signature=\"" + paymesignature + "\"");

            return paymedigest2;
        }

        //PayMe_signature5
        public string PayMe_signature_PayMe5(int paymeid, string paymeaccess_token, string paymesigning_key_id,
            string paymesigning_key, string paymedigest, string paymetrace_id, string paymeutc_now, string transactionId)
        {
            string paymeapi_version = "0.12";
            string paymealgorithm = "hmac-sha256";
            string paymedigest2 = "CryptoJS.enc.Base64.stringify(hash)";

            string paymesignature = "";
            string paymehash = "(request-target): ";

            if (paymeid == 2)
                paymehash += "post ";
            else
                paymehash += "get ";

            // For refunds the signed target is /payments/transactions/{transactionId}/refunds,
            // followed by a newline. PayMe5 passes 2, so it is signed as a post and includes the
            // digest line.
            paymehash += "/payments/transactions/";
            paymehash += transactionId + "/refunds\n";
            paymehash += "api-version: " + paymeapi_version + "\n";
            paymehash += "request-date-time: " + paymeutc_now + "\n";
            paymehash += "trace-id: " + paymetrace_id + "\n";
            paymehash += "authorization: Bearer" + paymeaccess_token;

            if (paymeid == 2)
                paymehash += "\ndigest: " + paymedigest;

            byte[] key = System.Convert.FromBase64String(paymesigning_key);

            using (var hmacsha = new System.Security.Cryptography.HMACSHA256(key))
            {
                byte[] hash = hmacsha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(paymehash));
                paymesignature = System.Convert.ToBase64String(hash);
            }

            paymedigest2 = "keyId=\"" + paymesigning_key_id + "\",algorithm=\"" + paymealgorithm + "\",headers=\"(request-target) Api-Version Request-Date-Time Trace-Id Authorization";

            if (paymeid == 2)
                paymedigest2 += " Digest";

            paymedigest2 += "\",signature=\"" + paymesignature + "\"";

            return paymedigest2;
        }


        //PayMe_signature6
        public string PayMe_signature_PayMe6(int paymeid, string paymeaccess_token, string paymesigning_key_id,
            string paymesigning_key, string paymedigest, string paymetrace_id, string paymeutc_now)
        {
            string paymeapi_version = "0.12";
            string paymealgorithm = "hmac-sha256";
            string paymedigest2 = "CryptoJS.enc.Base64.stringify(hash)";

            string paymesignature = "";
            string paymehash = "(request-target): ";

            if (paymeid == 2)
                paymehash += "post ";
            else
                paymehash += "get ";

            // For the transaction list the target is the bare collection path with no id;
            // otherwise the signed text and header string are built as in PayMe_signature.
            paymehash += "/payments/transactions";
            paymehash += "\n";
            paymehash += "api-version: " + paymeapi_version + "\n";
            paymehash += "request-date-time: " + paymeutc_now + "\n";
            paymehash += "trace-id: " + paymetrace_id + "\n";
            paymehash += "authorization: Bearer" + paymeaccess_token;

            if (paymeid == 2)
                paymehash += "\ndigest: " + paymedigest;

            byte[] key = System.Convert.FromBase64String(paymesigning_key);

            using (var hmacsha = new System.Security.Cryptography.HMACSHA256(key))
            {
                byte[] hash = hmacsha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(paymehash));
                paymesignature = System.Convert.ToBase64String(hash);
            }

            paymedigest2 = "keyId=\"" + paymesigning_key_id + "\",algorithm=\"" + paymealgorithm + "\",headers=\"(request-target) Api-Version Request-Date-Time Trace-Id Authorization";

            if (paymeid == 2)
                paymedigest2 += " Digest";

            paymedigest2 += "\",signature=\"" + paymesignature + "\"";

            return paymedigest2;
        }


        //PayMe_digest
        public string PayMe_digest(string paymebody)
        {
            // PayMe_digest turns the 64-character hex SHA-256 of the body back into 32 raw bytes
            // and returns "SHA-256=" followed by their 44-character base64. This is the format
            // sent in the Digest header and signed as the digest line.
            string paymesignature = "";
            string hex = sha256_hash(paymebody);
            byte[] bytes = new byte[sha256_hash(paymebody).Length / 2];

            for (int i = 0; i < sha256_hash(paymebody).Length; i += 2)
            {
                // Each step parses two hex characters: i=0 fills bytes[0] from characters 0–1, and
                // i=62 fills bytes[31] from characters 62–63.
                bytes[i / 2] = Convert.ToByte(Convert.ToInt32(hex.Substring(i, 2), 16));
            }
            String base64 = Convert.ToBase64String(bytes);

            return paymesignature = "SHA-256=" + base64;

        }
        //sha256_hash
        public static string sha256_hash(string value)
        {
            // sha256_hash hashes the UTF-8 bytes of the value and writes each of the 32 bytes as
            // two lowercase hex digits, giving 64 characters.
            StringBuilder Sb = new StringBuilder();
            using (var hash = System.Security.Cryptography.SHA256.Create())
            {
                System.Text.Encoding enc = System.Text.Encoding.UTF8;
                Byte[] result = hash.ComputeHash(enc.GetBytes(value));

                foreach (Byte b in result)
                    Sb.Append(b.ToString("x2"));
            }
            return Sb.ToString();
        }
        //抓出回來呼叫的字串 去除不必要的*****"
        public static string getBetween(string strSource, string strStart, string strEnd)
        {
            // The start marker's first occurrence is used, and the end marker is searched for only
            // after it. If either marker appears nowhere in the source, or no end marker follows
            // the start marker, the result is "".
            if (strSource.Contains(strStart) && strSource.Contains(strEnd))
            {
                int Start, End;
                Start = strSource.IndexOf(strStart, 0) + strStart.Length;
                End = strSource.IndexOf(strEnd, Start);
                if (End < 0)
                    return "";
                return strSource.Substring(Start, End - Start);
            }
            else
            {
                return "";
            }
        }

        //LogText
        void Log2Txt(string log,  [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0, bool isPrepend = true)
        {
            try
            {
                // The path is relative to the current working directory, not to the executable's
                // folder.
                string logPath = $@".\log.txt";
                string date = $@"[{DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss")}] ";
                log = date + log + lineNumber;
                //檢查檔案是否存在
                if (!File.Exists(logPath))
                {
                    // When the file does not exist yet, it is created with just this entry,
                    // whatever isPrepend says.
                    using (StreamWriter sw = File.CreateText(logPath))
                    {
                        sw.WriteLine(log);
                    }
                    return;
                }

                if (!isPrepend)
                {
                    //append down
                    using (StreamWriter sw = File.AppendText(logPath))
                    {
                        sw.WriteLine(log);
                    }
                }
                else
                {
                    //prepend up
                    List<string> fileLines = new List<string>();
                    // To prepend, every existing line is read into memory first, because
                    // CreateText below truncates the file before the new entry and the old lines
                    // are written back.
                    using (StreamReader sr = File.OpenText(logPath))
                    {
                        string tempStr = "";
                        while ((tempStr = sr.ReadLine()) != null)
                        {
                            fileLines.Add(tempStr);
                        }
                    }


                    using (StreamWriter sw = File.CreateText(logPath))
                    {
                        sw.WriteLine(log);
                        foreach (var line in fileLines.ToArray())
                        {
                            sw.WriteLine(line);
                        }
                    }

                }

            }
            catch (System.Exception)
            {
                // Any I/O failure in the steps above ends here, showing this message; nothing is
                // written.
                MessageBox.Show("No Log file");
            }
        }


        //PayMe-掃碼交易
        private void run4_1_Click(object sender, RoutedEventArgs e)
        {
            // The price box is set to 1, the amount the message names, and its text is inserted
            // as a JSON string, with currency HKD.
            price.Text = "1";
            string paymebody = "{\"totalAmount\":\"" + price.Text + "\",\"notificationUri\":\"https://merchant.example/webhook/prod/PayMecallback.php\",\"currencyCode\": \"HKD\"}";
            start(paymebody);
            MessageBox.Show("Generate a MPQR with\u00A0payment amount HKD1.00 on mPOS or POS system\nScan the MPQR with PayMe App\nConfirm the payment in PayMe App within 115 seconds");
        }
        private void run4_2_Click(object sender, RoutedEventArgs e)
        {
            // Each run button sets the amount first; the refund body later reads price.Text, so a
            // refund uses the amount of the most recent run.
            price.Text = "2";
            string paymebody = "{\"totalAmount\":\"" + price.Text + "\",\"notificationUri\":\"https://merchant.example/webhook/prod/PayMecallback.php\",\"currencyCode\": \"HKD\"}";
            start(paymebody);
            MessageBox.Show("Generate a MPQR with\u00A0payment amount HKD2.00 on mPOS or POS system\nWait 115 seconds and scan the MPQR with PayMe App before 120 seconds");

            // The modal message box above returns only when dismissed, so the 117-second wait
            // starts from that moment. The sleep runs on the UI thread, and the window does not
            // respond until it ends.
            System.Threading.Thread.Sleep(117000);
            MessageBox.Show("117 seconds");
        }
        private void run4_3_Click(object sender, RoutedEventArgs e)
        {
            price.Text = "3";
            string paymebody = "{\"totalAmount\":\"" + price.Text + "\",\"notificationUri\":\"https://merchant.example/webhook/prod/PayMecallback.php\",\"currencyCode\": \"HKD\"}";
            start(paymebody);
            MessageBox.Show("Generate a MPQR with\u00A0payment amount HKD3.00 on mPOS or POS system\nScan the MPQR with PayMe App\nConfirm the payment in PayMe App at 113-114 seconds");

            // The 113-second wait likewise starts after the instruction box is closed and holds
            // the UI thread for the whole time.
            System.Threading.Thread.Sleep(113000);
            MessageBox.Show("113 seconds");

        }

        public void start(string paymebody)
        {
            // The first run button stays disabled while the token and creation calls run.
            run4_1.IsEnabled = false;



            // The response box is cleared, so each run's log starts empty; later status and refund
            // clicks append to it.
            response.Text = "";
            response.Text += "\n\nNow is " + DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "\n\n";


            string paymepaymeapi_base_url = txtpaymeapi_base_url.Text;
            string paymeclient_id = "";
            string paymeclient_secret = "";
            string paymesigning_key_id = "";
            string paymesigning_key = "";
            string payxmi = "";

            paymeclient_id = txtpaymeclient_id.Text;
            paymeclient_secret = txtpaymeclient_secret.Text;
            paymesigning_key_id = txtpaymesigning_key_id.Text;
            paymesigning_key = txtpaymesigning_key.Text;
            payxmi = X_HSBC_Merchant_Id.Text;

            // One ISO 8601 UTC timestamp with milliseconds and a literal Z is used for both the
            // Request-Date-Time header and the signed text of the creation call.
            string payutc_now = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");

            string payaccess_token = PayMe1(paymepaymeapi_base_url, paymeclient_id, paymeclient_secret);
            // The token is kept in this box because both the status check and the refund read it
            // from here rather than requesting a new one.
            txtpaymeaccesstoken.Text = payaccess_token;
            string paymentRequestId = PayMe2(payaccess_token, paymepaymeapi_base_url, paymesigning_key_id, paymesigning_key, paymebody, payutc_now, "", payxmi);

            //refund
            txtpaymesigningkeyid.Text = paymesigning_key_id;
            // btnGPRS_Click reads these copies and the key id copy above. btnRefund_Click rereads
            // the original key boxes but takes the merchant id from txtpayxmi.
            txtpaymesigningkey.Text = paymesigning_key;
            txtpayxmi.Text = payxmi;
            txtpaymentRequestId.Text = paymentRequestId;
            txtpaymebody.Text = paymebody;
            response.Text += "\n\nNow is " + DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "\n\n";

            // This line runs only when both calls return; an exception earlier in start leaves the
            // button disabled.
            run4_1.IsEnabled = true;

        }


        //PayMe5
        public string PayMe5(string paymeaccess_token, string paymepaymeapi_base_url, string paymesigning_key_id, string paymesigning_key, string paymebody, string paymeutc_now, string transactionId, string payxmi)
        {

            // PayMe5 POSTs a signed refund body to /payments/transactions/{id}/refunds and returns
            // the raw reply text.
            response.Text += "\n\nNow is " + DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "\n\n";

            response.Text += "Refund\n";

            string paymetrace_id = Guid.NewGuid().ToString();

            string paymeapi_version = "0.12";

            string paymedigest = PayMe_digest(paymebody);
            string paymesignature = PayMe_signature_PayMe5(2, paymeaccess_token, paymesigning_key_id, paymesigning_key, paymedigest, paymetrace_id, paymeutc_now, transactionId);

            // The URL takes the id from txttransactionId.Text while the signer used the
            // transactionId argument; btnRefund_Click passes that same box text, so the two match.
            var PayMeClient = new RestSharp.RestClient(paymepaymeapi_base_url + "/payments/transactions/" + txttransactionId.Text + "/refunds");
            response.Text += "Request Url :" + paymepaymeapi_base_url + "/payments/transactions/" + txttransactionId.Text + "/refunds" + "\n";
            PayMeClient.Timeout = -1;
            var PayMeRequest = new RestSharp.RestRequest(RestSharp.Method.POST);
            response.Text += "Request Reader :";

            PayMeRequest.AddHeader("Authorization", "Bearer" + paymeaccess_token);
            PayMeRequest.AddHeader("Api-Version", paymeapi_version);
            PayMeRequest.AddHeader("Accept", "application/json");
            PayMeRequest.AddHeader("content-type", "application/json");
            PayMeRequest.AddHeader("Accept-Language", "en-US");
            PayMeRequest.AddHeader("Trace-Id", paymetrace_id);
            PayMeRequest.AddHeader("Request-Date-Time", paymeutc_now);
            PayMeRequest.AddHeader("Signature", paymesignature);
            PayMeRequest.AddHeader("Digest", paymedigest);
            PayMeRequest.AddHeader("X-HSBC-Device-Id", System.Environment.MachineName);
            PayMeRequest.AddHeader("X-HSBC-Merchant-Id", payxmi);
            PayMeRequest.AddParameter("application/json", paymebody, RestSharp.ParameterType.RequestBody);

            foreach (var item in PayMeRequest.Parameters)
            {
                response.Text += "\n" + item;

            }
            RestSharp.IRestResponse PayMeResponse = PayMeClient.Execute(PayMeRequest);
            response.Text += "\n\nResponse\n" + PayMeResponse.Content + "\n\n";

            return PayMeResponse.Content;
        }

        //退款
        private void btnRefund_Click(object sender, RoutedEventArgs e)
        {
            // The modal box must be closed before anything else runs, so the timestamp below is
            // taken after it is dismissed.
            MessageBox.Show("Refund the transaction complete for payment success test case on mPOS or POS system, or any backend management system that integrated PayMe Refund API , or on PayMe for Business Portal (if access is activated)");

            string paymeaccess_token = txtpaymeaccesstoken.Text;
            string paymepaymeapi_base_url = txtpaymeapi_base_url.Text;
            string paymesigning_key_id = txtpaymesigning_key_id.Text;
            string paymesigning_key = txtpaymesigning_key.Text;
            string payxmi = txtpayxmi.Text;
            // The amount is the current price.Text, which the last run button set, and reason code
            // "01" is sent with a fixed message.
            string paymebody = "{\"amount\":\"" + price.Text + "\",\"notificationUri\":\"https://merchant.example/webhook/prod/PayMecallback.php\",\"currencyCode\": \"HKD\",\"reasonCode\": \"01\",\"reasonMessage\": \"Damaged stock returned to store\"}";
            string payutc_now = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");

            //refund
            string paymeRefund = PayMe5(paymeaccess_token, paymepaymeapi_base_url, paymesigning_key_id, paymesigning_key, paymebody, payutc_now, txttransactionId.Text, payxmi);

            // A result window shows the refund reply next to the amount and the fixed item label
            // "Keyboard".
            frmPayMeLiveTest3 op1 = new frmPayMeLiveTest3();
            op1.Show();

            op1.txtDate.Text = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
            op1.txtPrice.Text = price.Text;
            op1.txtModel.Text = "Keyboard";
            op1.txtMessage.Text = paymeRefund;

            response.Text += "\n\nNow is " + DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "\n\n";
        }


        //GPRS
        private void btnGPRS_Click(object sender, RoutedEventArgs e)
        {
            //暫停時間拿到 UTC Now Time
            response.Text += "\n\nNow is " + DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "\n\n";

            // Every value comes from boxes filled by start, so this button needs a completed run
            // first; otherwise the token and request id are empty.
            string paymeaccess_token = txtpaymeaccesstoken.Text;
            string paymesigning_key_id = txtpaymesigningkeyid.Text;
            string paymesigning_key = txtpaymesigningkey.Text;
            string paymepaymeapi_base_url = txtpaymeapi_base_url.Text;
            string paymebody = txtpaymebody.Text;
            // One timestamp is used for both the status call and the transaction lookup below.
            string payutc_now = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
            string paymentRequestId = txtpaymentRequestId.Text;


            response.Text += "Get Payment Request Status\n";

            //descriptor
            string PayMeDescriptor = PayMe3(paymeaccess_token, paymepaymeapi_base_url, paymesigning_key_id, paymesigning_key, paymebody, payutc_now, paymentRequestId);
            response.Text += PayMeDescriptor + "\n";

            // A result window shows the status text before the transaction lookup starts.
            frmPayMeLiveTest3 op1 = new frmPayMeLiveTest3();
            op1.Show();

            op1.txtDate.Text = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
            op1.txtPrice.Text = price.Text;
            op1.txtModel.Text = "Keyboard";
            op1.txtMessage.Text = PayMeDescriptor;

            response.Text += "\n\nNow is " + DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ") + "\n\n";
            response.Text += "Get Transactions\n";
            //transactionId
            string PayMeTransactionId = PayMe6(paymeaccess_token, paymepaymeapi_base_url, paymesigning_key_id, paymesigning_key, paymebody, payutc_now, paymentRequestId);
            // The looked-up id goes into txttransactionId, where btnRefund_Click and PayMe5 read
            // it.
            txttransactionId.Text = PayMeTransactionId;
            response.Text += PayMeTransactionId + "\n";

        }

        //我是測試隱藏加密的避免被看到
        public static string UnprotectA(string str)
        {
            // ProtectA's digits sit at 6 and 10: removing 6 first moves the other one to 9.
            // Example: "ABCDEF3GHI5JK" becomes "ABCDEFGHI5JK", then "ABCDEFGHIJK".
            str = str.Remove(6, 1);
            str = str.Remove(9, 1);

            byte[] re;
            byte[] salt;
            // The optional entropy is the ASCII bytes of the executing assembly's full name, so
            // data protected under another assembly name or version will not decrypt.
            salt = Encoding.ASCII.GetBytes(System.Reflection.Assembly.GetExecutingAssembly().FullName);
            re = Convert.FromBase64String(str);
            // With CurrentUser scope, only the Windows user account that protected the data can
            // unprotect it; any mismatch throws CryptographicException to the caller.
            string result = Encoding.ASCII.GetString(ProtectedData.Unprotect(re, salt, DataProtectionScope.CurrentUser));

            return result;
        }

        private void btnPayMeID_Click(object sender, RoutedEventArgs e)
        {
            // Opens frmSettingTable and fills its txtID box with the fixed value 15 after showing
            // it.
            frmSettingTable op1 = new frmSettingTable();
            op1.Show();
            op1.txtID.Text = "15";
        }
        /// <summary>
        /// AutoClosingMessageBox shows a modal message box that closes itself after a timeout given
        /// in milliseconds.
        /// </summary>
        public class AutoClosingMessageBox
        {
            System.Threading.Timer _timeoutTimer;
            string _caption;
            /// <summary>
            /// 0x0010 is the Win32 WM_CLOSE message, which asks a window to close as if its close
            /// button were pressed.
            /// </summary>
            const int WM_CLOSE = 0x0010;
            AutoClosingMessageBox(string text, string caption, int timeout)
            {
                _caption = caption;
                // The timer fires once after timeout milliseconds on a thread-pool thread; a
                // period of Infinite stops it from repeating.
                _timeoutTimer = new System.Threading.Timer(OnTimerElapsed,
                    null, timeout, System.Threading.Timeout.Infinite);
                // Show blocks until the box closes, by the user or by the timer, and the using
                // block then disposes the timer.
                using (_timeoutTimer)
                    MessageBox.Show(text, caption);
            }
            public static void Show(string text, string caption, int timeout)
            {
                // The constructor is private, so this static method is the only way to show the
                // box; the object is not kept.
                new AutoClosingMessageBox(text, caption, timeout);
            }
            void OnTimerElapsed(object state)
            {
                // "#32770" is the standard Windows dialog class, so the search matches a dialog
                // with this caption. If several such boxes are open, FindWindow picks only one of
                // them.
                IntPtr mbWnd = FindWindow("#32770", _caption);
                if (mbWnd != IntPtr.Zero)
                    SendMessage(mbWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                _timeoutTimer.Dispose();
            }
            [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
            static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
            [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);
        }
    }
}
