/*
 * Encrypts and decrypts strings, and file names inside paths, with a Rijndael cipher whose key and
 * IV both come from a text key. Ciphertext is Base64 followed by a fixed suffix. GetDencryptString
 * uses that suffix to recognise its own output, and IsEncryptByRijndael checks it before a trial
 * decryption. The overloads without a key use the built-in key, and the three-argument pair does
 * the actual work with identical key-stretching steps.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;

using System.Security.Cryptography;

namespace HXUpdateExe
{
    public static class NetExamEncrypt
    {
        /// <summary>
        /// Built-in key for the overloads that take none; in the three-argument methods a parameter
        /// of the same name hides it.
        /// </summary>
        private static string strkey = "ENCRYPTION_KEY_PLACEHOLDER";

        /// <summary>
        /// The member's name is passed to SymmetricAlgorithm.Create, so any added member must be an
        /// algorithm name that factory recognises.
        /// </summary>
        public enum EncryMethod
        {
            Rijndael
        }

        /// <summary>
        /// f.Name already includes the extension, so e.g. C:\d\a.txt becomes C:\d\ plus the
        /// ciphertext of a.txt plus .txt.
        /// </summary>
        public static string GetEncryptFileNamePath(string strFileName, EncryMethod encrypt)
        {
            try
            {
                
                FileInfo f = new FileInfo(strFileName);
                string fileNameOnly = f.Name;
                string extendName = f.Extension;

                string path = f.DirectoryName + "\\";
                return path + GetEncryptString(fileNameOnly, encrypt,strkey)+extendName;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Passes the full name, extension included, to GetDencryptString and appends the extension
        /// again.
        /// </summary>
        public static string GetDencryptFileNamePath(string strFileName, EncryMethod encrypt)
        {
            try
            {
                FileInfo f = new FileInfo(strFileName);
                string fileNameOnly = f.Name;
                string extendName = f.Extension;

                string path = f.DirectoryName + "\\";
                return path + GetDencryptString(fileNameOnly, encrypt,strkey)+extendName;
            }
            catch (Exception e)
            {
                throw e;
            }

        }

        public static string GetEncryptString(string strInput, EncryMethod encrypt)
        {
            try
            {
                return GetEncryptString(strInput, encrypt,strkey);

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static string GetDencryptString(string strInput, EncryMethod dencrypt)
        {
            try
            {
                return GetDencryptString(strInput, dencrypt,strkey);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static bool IsEncryptString(string strInput, EncryMethod decryptMethod, string seed)
        {
            try
            {
                bool result = true;
                try
                {
                    switch (decryptMethod)
                    {
                        case EncryMethod.Rijndael:
                            result = IsEncryptByRijndael(strInput, seed);
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                    result = false;
                }
                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public static bool IsEncryptString(string strInput, string seed)
        {
            try
            {
                bool result = true;
                try
                {
                    result = IsEncryptByRijndael(strInput, seed);
                }
                catch
                {
                    result = false;
                }
                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Cheap checks run before the trial decryption: the suffix must be present, the text
        /// before it must have a length divisible by 4 and hold only Base64 characters (IgnoreCase
        /// admits lower case), and seed must decrypt it without error.
        /// </summary>
        private static bool IsEncryptByRijndael(string strInput, string seed)
        {
            try
            {
                bool result = true;
                try
                {
                    //首先，验证是否是base加密（即验证“=dratetra2007”结尾）
                    if (!strInput.EndsWith("dratetra2007"))
                    {
                        result = false;
                        return result;
                    }
                    //能除4整除
                    string str1 = strInput.Remove(strInput.Length - "=dratetra2007".Length);
                    if (str1.Length % 4 != 0)
                    {
                        result = false;
                        return result;
                    }
                    //是否只含Base64字符
                    if (!Regex.IsMatch(str1, "^[A-Z0-9/+=]*$", RegexOptions.IgnoreCase))
                    {
                        result = false;
                        return result;
                    }
                    //最后，进行解密
                    try
                    {
                        // The decrypted text is discarded; only whether decryption throws matters.
                        GetDencryptString(strInput, EncryMethod.Rijndael, seed);

                    }
                    catch
                    {
                        result = false;
                        return result;
                    }
                }
                catch
                {
                    result = false;
                }
                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// strInput is written as UTF-8 by the StreamWriter, but the key text is turned into bytes
        /// with Encoding.Default, so the same key string can give different key bytes under
        /// different default encodings.
        /// </summary>
        public static string GetEncryptString(string strInput, EncryMethod encrypt, string strkey)
        {
            try
            {
                Byte[] key = Encoding.Default.GetBytes(strkey);
                int keySize;
                int baseSize;

                MemoryStream ms = null;
                try
                {
                    ms = new MemoryStream();
                    SymmetricAlgorithm sa = SymmetricAlgorithm.Create(encrypt.ToString());
                    // A fresh instance reports its default key and IV sizes, which fix how long
                    // the derived key and IV must be (32 and 16 bytes for Rijndael's defaults).
                    keySize = sa.Key.Length;
                    baseSize = sa.IV.Length;

                    Byte[] bKey;
                    // Longer keys are cut to keySize; shorter ones repeat from the start, e.g. a
                    // 10-byte key for 32 bytes is copied at offsets 0, 10 and 20, then its first 2
                    // bytes fill 30 and 31.
                    if (key.Length > keySize)
                    {
                        bKey = new Byte[keySize];
                        System.Array.Copy(key, bKey, keySize);
                        key = bKey;
                    }
                    if (key.Length < keySize)
                    {
                        bKey = new Byte[keySize];
                        int startPos = 0;
                        while (true)
                        {
                            int lNdSz = keySize - startPos;
                            if (lNdSz > key.Length)
                            {
                                System.Array.Copy(key, 0, bKey, startPos, key.Length);
                                startPos += key.Length;
                            }
                            else
                            {
                                System.Array.Copy(key, 0, bKey, startPos, lNdSz);
                                break;
                            }
                        }
                        key = bKey;
                    }

                    // The IV is the first baseSize bytes of the derived key, so the same input and
                    // key always give the same output.
                    bKey = new Byte[baseSize];
                    System.Array.Copy(key, bKey, baseSize);
                    sa.IV = bKey;
                    sa.Key = key;

                    ICryptoTransform ct = sa.CreateEncryptor();
                    // Disposing the writer and CryptoStream flushes the final padded block into
                    // ms; ToArray still works after the finally closes ms.
                    using (CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write))
                    {
                        using (StreamWriter sw = new StreamWriter(cs))
                        {
                            sw.Write(strInput);
                        }
                    }

                }
                catch
                {
                    // Any failure in key setup or encryption is replaced by this generic message,
                    // dropping the original exception.
                    throw new Exception("加密失败!");
                }
                finally
                {
                    if (ms != null)
                        ms.Close();
                }
                return Convert.ToBase64String(ms.ToArray()) + "=dratetra2007";
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Input lacking the suffix is returned unchanged, so plain text passes through; otherwise
        /// the rest is Base64-decoded and decrypted.
        /// </summary>
        public static string GetDencryptString(string strInput, EncryMethod dencrypt, string strkey)
        {
            try
            {
                if (!strInput.EndsWith("dratetra2007"))
                    return strInput;
                strInput = strInput.Remove(strInput.Length - "=dratetra2007".Length);

                Byte[] key = Encoding.Default.GetBytes(strkey);
                int keySize;
                int baseSize;
                MemoryStream ms = null;
                string output = "";
                try
                {
                    ms = new MemoryStream(Convert.FromBase64String(strInput));
                    SymmetricAlgorithm sa = SymmetricAlgorithm.Create(dencrypt.ToString());
                    keySize = sa.Key.Length;
                    baseSize = sa.IV.Length;

                    Byte[] bKey;
                    // This derivation has to stay identical to GetEncryptString, or existing
                    // ciphertext will no longer decrypt.
                    if (key.Length > keySize)
                    {
                        bKey = new Byte[keySize];
                        System.Array.Copy(key, bKey, keySize);
                        key = bKey;
                    }
                    if (key.Length < keySize)
                    {
                        bKey = new Byte[keySize];
                        int startPos = 0;
                        while (true)
                        {
                            int lNdSz = keySize - startPos;
                            if (lNdSz > key.Length)
                            {
                                System.Array.Copy(key, 0, bKey, startPos, key.Length);
                                startPos += key.Length;
                            }
                            else
                            {
                                System.Array.Copy(key, 0, bKey, startPos, lNdSz);
                                break;
                            }
                        }
                        key = bKey;
                    }
                    bKey = new Byte[baseSize];
                    System.Array.Copy(key, bKey, baseSize);
                    sa.IV = bKey;
                    sa.Key = key;

                    ICryptoTransform ct = sa.CreateDecryptor();
                    using (CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Read))
                    {
                        using (StreamReader sr = new StreamReader(cs))
                        {
                            output = sr.ReadToEnd();
                        }
                    }

                }
                catch
                {
                    // Invalid Base64, a wrong key and bad padding all surface as this one generic
                    // exception.
                    throw new Exception("解密失败!");
                }
                finally
                {
                    if (ms != null)
                        ms.Close();
                }

                return output;
            }
            catch
            {
                throw;
            }

        }
    }
}
