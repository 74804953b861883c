/*
 * Fills an encrypted Word agreement template with trade details and exports it as a PDF, which is
 * then opened through the shell. OpenWord chooses seller and buyer from the trade direction,
 * builds a map from placeholders to values, and refuses to run if the target PDF already exists.
 * DecryptFile reads the first paragraph of OTC.doc through Word automation and decrypts it into
 * Temp.doc: the first 8 characters are reversed to form the DES key and IV, and the rest is
 * decrypted, reversed and Base64-decoded. The string overload of Write runs the replacements in a
 * new Word instance and exports the PDF. Every path is built from the current directory.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;
using Microsoft.Office.Interop.Word;
using System.Diagnostics;


namespace COM.XmlOperate
{
    /// <summary>
    ///将数据填充的OTC的协议模板中
    /// </summary>
    public class WordHelper
    {
        /// <summary>
        /// Returns true only when both decryption and replacement succeed, and result always holds
        /// a status message. If opening the PDF throws, flag stays true but result becomes the
        /// open-error text.
        /// </summary>
        public static bool OpenWord(string otc_prop, string code, string name, string price, string amount, string balance, string dateTime, string date,string no, string oppName, string oppAccount, out string result)
        {
            bool flag = false;
            string SellName = "";
            string SellAcount = "";
            string BuyName = "";
            string BuyAcount = "";
            // When otc_prop contains 卖出, the counterparty is the seller and the logged-in
            // GlobalData Account/UserId is the buyer. Any other value makes the local user the
            // seller.
            if (otc_prop.Contains("卖出"))
            {
                SellName = oppName;
                SellAcount = oppAccount;
                BuyName = COM.Model.GlobalData.Account;
                BuyAcount = COM.Model.GlobalData.UserId;
            }
            else
            {
                SellName = COM.Model.GlobalData.Account;
                SellAcount = COM.Model.GlobalData.UserId;
                BuyName = oppName;
                BuyAcount = oppAccount;
            }

            // Each key is literal text that Word searches for. Code, name, amount, price, balance
            // and dateTime each fill two placeholders. Dictionary.Add throws on a repeated key, so
            // new placeholders need distinct keys.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("{B0010_B}", SellName);
            dict.Add("{B011_S}", BuyName);
            dict.Add("{SACC_B}", SellAcount);
            dict.Add("{BACC_S}", BuyAcount);
            dict.Add("{YBHB}", code);
            dict.Add("{B019}", code);
            dict.Add("{YMC}", name);
            dict.Add("{B029}", name);
            dict.Add("{CJSHL}", amount);
            dict.Add("{CJSHL_C}", amount);
            dict.Add("{PRICE}", price);
            dict.Add("{PRICE_C}", price);
            dict.Add("{CJJEXXHZ}", balance);
            dict.Add("{B025_C}", balance);
            dict.Add("{DateTime}", dateTime);
            dict.Add("{DateTime_C}", dateTime);
            // This key is matched literally, spaces and bar included, so the template must contain
            // exactly this text.
            dict.Add("{   |Date}", date);

            //初始化数据后的内容进行Word填充，
            if (!System.IO.Directory.Exists(Directory.GetCurrentDirectory() + "\\OTC"))
            {
                Directory.CreateDirectory(Directory.GetCurrentDirectory() + "\\OTC");
            }
            //输出文件路径
            string str_outFileName_Doc = Directory.GetCurrentDirectory() + "\\OTC\\" + no + ".pdf";
            //原DOC路径
            string str_DocPath = Directory.GetCurrentDirectory() + "\\OTC.doc";
            // Temp.doc is the decrypted intermediate. The string overload of Write also opens this
            // fixed path.
            string str_outFileName_Doc_Encode = Directory.GetCurrentDirectory() + "\\Temp.doc";

            // An existing PDF with the same number blocks the whole run. For example, while
            // OTC\123.pdf exists, a call with no "123" returns false with the same-name message.
            if (!File.Exists(str_outFileName_Doc))
            {
                if (File.Exists(str_DocPath))
                {
                    if (DecryptFile(str_DocPath, str_outFileName_Doc_Encode))
                    {
                        // Write returns the output path on success and an empty string on any
                        // failure, which is the only test made here.
                        string Temp = Write(str_outFileName_Doc_Encode, dict, str_outFileName_Doc);
                        if(Temp == "")
                        {
                            result = "OTC协议字符串置换出错！";
                        }
                        else
                        {                            
                            result = "OTC时间字符串置换完成！";
                            flag = true;
                        }
                    }
                    else
                    {
                        result = "OTC协议字符串置换出错！";
                    }
                }
                else
                {
                    result = "OTC协议文件未找到！";
                }
            }
            else 
            {
                result = "OTC协议所在文件夹不允许存在同名文件！";
            }

            try
            {
                // Deleting Temp.doc and opening the PDF happen only after success; on failure,
                // Temp.doc is left in place.
                if (flag && File.Exists(str_outFileName_Doc))
                {
                    if (File.Exists(str_outFileName_Doc_Encode))
                    {
                        File.Delete(str_outFileName_Doc_Encode);
                    }


                    // Passing a file path lets the shell open the PDF in the viewer associated
                    // with that file type.
                    Process.Start(str_outFileName_Doc);

                    result = "OTC时间字符串置换完成！";
                }
                
            }
            catch (Exception ex)
            {
                result = "OTC协议文件打开错误！";
            }
            
            return flag;
        }


        /// <summary>
        /// 解密Doc
        /// </summary>
        /// <param name="inputfile"></param>
        /// <param name="str_outFileName"></param>
        /// <returns></returns>
        private static bool DecryptFile(string inputfile, string str_outFileName)
        {
            // Any exception, such as text shorter than 8 characters, non-hex text, a wrong key or
            // bad Base64, ends in false.
            try
            {
                string readFile = ReadWord(inputfile);
                if (readFile == "")
                {
                    return false;
                }

                // The first 8 characters, reversed, become the key. For example, "abcdefgh"
                // becomes "hgfedcba", which ASCII encoding turns into the 8 bytes DES needs.
                string Head = readFile.Substring(0, 8);
                Head = Reverse(Head);

                // The rest is hex ciphertext. The decrypted text is reversed again to give Base64
                // of the .doc bytes.
                string Str = Reverse(DecodeB(readFile.Substring(8, readFile.Length - 8), Head));

                if (Str != "")
                {
                    return Write(Convert.FromBase64String(Str), str_outFileName);
                }


                return false;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 字符串解密
        /// </summary>
        /// <param name="inputString"></param>
        /// <param name="inputKeyByteArray"></param>
        /// <returns></returns>
        private static string DecodeB(string inputString, string inputKeyByteArray)
        {
            System.Security.Cryptography.DESCryptoServiceProvider inputProvider = new DESCryptoServiceProvider();

            // Each pair of hex digits becomes one byte, so "0aFF" gives {0x0A, 0xFF}. With an odd
            // length, the last character is dropped, and any non-hex pair makes Convert.ToInt32
            // throw.
            byte[] buffer = new byte[inputString.Length / 2];
            for (int x = 0; x < inputString.Length / 2; x++)
            {
                int i = Convert.ToInt32(inputString.Substring(x * 2, 2), 16);
                buffer[x] = (byte)i;
            }

            // The same bytes serve as key and IV. A key that does not encode to 8 bytes makes the
            // DES setter throw.
            inputProvider.Key = Encoding.ASCII.GetBytes(inputKeyByteArray);
            inputProvider.IV = Encoding.ASCII.GetBytes(inputKeyByteArray);
            MemoryStream ms = new MemoryStream();
            // Ciphertext is pushed through the decryptor into the memory stream. FlushFinalBlock
            // processes the last block and strips padding, so a mismatched key or corrupt data can
            // throw here.
            CryptoStream cs = new CryptoStream(ms, inputProvider.CreateDecryptor(),
                CryptoStreamMode.Write);
            cs.Write(buffer, 0, buffer.Length);
            cs.FlushFinalBlock();
            return System.Text.Encoding.Default.GetString(ms.ToArray());
        }

        /// <summary>
        /// 写入到文件
        /// </summary>
        /// <param name="arr"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static bool Write(byte[] arr, string fileName)
        {
            FileStream fileStream = null;
            BinaryWriter writer = null;
            try
            {
                // An empty file name is rejected before any stream is opened.
                if (fileName.Length < 1)
                {
                    return false;
                }

                // An existing file is truncated so that no stale trailing bytes survive. Otherwise
                // CreateNew makes the file, and it fails if another process creates it first.
                if (File.Exists(fileName))
                {
                    fileStream = new FileStream(fileName, FileMode.Truncate);
                }
                else
                {
                    fileStream = new FileStream(fileName, FileMode.CreateNew);
                }

                writer = new BinaryWriter(fileStream);

                writer.Write(arr, 0, arr.Length);

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
            finally
            {
                // Closing happens in finally, so the file is released on the success path and on
                // the failure path alike.
                if (writer != null)
                {
                    writer.Close();
                }

                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// 读取Word文件中的第一段话
        /// </summary>
        /// <param name="Dir"></param>
        /// <returns></returns>
        private static string ReadWord(object Dir)
        {
            Microsoft.Office.Interop.Word.Document doc = null;

            Microsoft.Office.Interop.Word.Application app = null;
            try
            {
                // Each call starts its own Word instance; Dir is an object because the interop
                // Open takes it by ref.
                app = new Microsoft.Office.Interop.Word.Application();
                object missing = System.Type.Missing;

                doc = app.Documents.Open(ref Dir, ref missing, ref missing, ref missing, ref missing, ref missing,
                                  ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                                  ref missing, ref missing, ref missing, ref missing);

                // Word's Paragraphs collection is 1-based. Trim removes the trailing paragraph
                // mark and whitespace, and an empty result is treated by DecryptFile as failure.
                return doc.Paragraphs[1].Range.Text.Trim();
                
            }
            catch (Exception ex)
            {
                // Any failure, including Word being unavailable, gives an empty string.
                return "";
            }
            finally
            {
                // This runs after the return value is computed, closing the document and quitting
                // Word so that no instance stays open.
                object saveChange;
                object missingValue;
                saveChange = Type.Missing;
                missingValue = System.Reflection.Missing.Value;
                if (doc != null)
                {
                    doc.Close(ref saveChange, ref missingValue, ref missingValue);
                }

                if (app != null)
                {
                    app.Quit(ref missingValue, ref missingValue, ref saveChange);
                }
            }


        }


        /// <summary>
        /// 替换Doc
        /// </summary>
        /// <param name="str_DocFile"></param>
        /// <param name="dict">Key为查找值，Value为替换值</param>
        /// <param name="str_outFileName"></param>
        /// <returns></returns>
        private static string Write(string str_DocFile, Dictionary<string, string> dict, string str_outFileName)
        {
            Microsoft.Office.Interop.Word.Application app = null;
            Microsoft.Office.Interop.Word.Document thisDocument = null;
            try
            {
                app = new Microsoft.Office.Interop.Word.Application();
                object source = Directory.GetCurrentDirectory() + "\\Temp.doc";
                string DocPath = Directory.GetCurrentDirectory() + "\\Temp.doc";
                // If Temp.doc is missing, it is rebuilt from OTC.doc. If OTC.doc is missing too,
                // the Open below throws and the catch returns an empty string.
                if (!File.Exists(DocPath))
                {
                    string str_DocPath_Old = Directory.GetCurrentDirectory() + "\\OTC.doc";
                    if (File.Exists(str_DocPath_Old))
                    {
                        if (!DecryptFile(str_DocPath_Old, DocPath))
                        {
                            return "";
                        }
                    }

                }
                object missing = System.Reflection.Missing.Value;
                thisDocument = app.Documents.Open(ref source, ref missing, ref missing, ref missing, ref missing, ref missing,
                          ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                          ref missing, ref missing, ref missing, ref missing);

                object replaceAll = Microsoft.Office.Interop.Word.WdReplace.wdReplaceAll;

                // For each entry, formatting filters are cleared before the text is set, so an
                // earlier search cannot narrow the next one. Passing wdReplaceAll as the Replace
                // argument replaces every match.
                foreach (var item in dict)
                {
                    app.Selection.Find.Replacement.ClearFormatting();
                    app.Selection.Find.ClearFormatting();
                    app.Selection.Find.Text = item.Key;
                    app.Selection.Find.Replacement.Text = item.Value;
                    app.Selection.Find.Execute(ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref replaceAll, ref missing, ref missing, ref missing, ref missing);
                }
                // Exports the whole document to a PDF at the output path, optimized for print,
                // without bookmarks.
                thisDocument.ExportAsFixedFormat(str_outFileName, WdExportFormat.wdExportFormatPDF,
                  false, WdExportOptimizeFor.wdExportOptimizeForPrint, WdExportRange.wdExportAllDocument, 1, 1,
                  WdExportItem.wdExportDocumentContent, false, true, WdExportCreateBookmarks.wdExportCreateNoBookmarks,
                  true, true, false, ref missing);
                return str_outFileName;
            }
            catch (System.Threading.ThreadAbortException ab)
            {
                return "";
            }
            catch (Exception x)
            {
                return "";
            }
            finally
            {
                // Closes the document and quits Word after both success and failure.
                if (thisDocument != null)
                {
                    object saveChange;
                    object missingValue;
                    saveChange = Type.Missing;
                    missingValue = System.Reflection.Missing.Value;
                    thisDocument.Close(ref saveChange, ref missingValue, ref missingValue);
                }

                if (app != null)
                {
                    object saveChange;
                    object missingValue;
                    saveChange = Type.Missing;
                    missingValue = System.Reflection.Missing.Value;
                    app.Quit(ref missingValue, ref missingValue, ref saveChange);
                }
            }
        }


        /// <summary>
        /// 反转
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private static string Reverse(string input)
        {
            // Reverses UTF-16 code units, so "ab12" becomes "21ba". The same function undoes both
            // reversals in DecryptFile.
            char[] strChars = input.ToCharArray();
            Array.Reverse(strChars);
            return new string(strChars);
        }


    }
}
