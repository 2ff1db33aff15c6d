/*
 * Computes a digest of a string's UTF-8 bytes through the Crypto wrapper, with provider, algorithm
 * and buffer length read from Config. The context is acquired first and the hash object second,
 * and every failure exit inside the try releases what is held in reverse order. Hash returns true
 * with the result in HashValueAsBase64, or false with a message in Error.
 */
using System;
using System.Text;

namespace CryptoSnake
{
    public class HashCreater
    {
        /// <summary>
        /// The unchecked cast is needed because the flag lies above int.MaxValue, so it is kept as
        /// a negative int with the same bits.
        /// </summary>
        const int CRYPT_VERIFYCONTEXT = unchecked((int)0xF0000000);
        const int HP_HASHVAL = 2;

        /// <summary>
        /// Holds the last failure message; a success does not clear it, so read it only after Hash
        /// returns false.
        /// </summary>
        string error;

        public string Error
        {
            get
            {
                return error;
            }
        }

        /// <summary>
        /// Assigned only on success, so after a false return it still holds the previous result, or
        /// null.
        /// </summary>
        public string HashValueAsBase64;

        public bool Hash(string content)
        {
            try
            {
                IntPtr hProv = IntPtr.Zero;
                if (Crypto.CryptAcquireContext(ref hProv, null, Config.PROVIDER_NAME, Config.PROVIDER_ID, CRYPT_VERIFYCONTEXT))
                {
                    IntPtr hHash = IntPtr.Zero;
                    if (!Crypto.CryptCreateHash(hProv, Config.ALG_ID, IntPtr.Zero, 0, ref hHash))
                    {
                        error = "Отказ получения хэш. Функция CryptCreateHash";
                        Crypto.CryptReleaseContext(hProv, 0);
                        return false;
                    }
                    // UTF-8 makes the digest independent of the system code page; an empty string
                    // hashes zero bytes.
                    byte[] data = Encoding.UTF8.GetBytes(content);
                    if(!Crypto.CryptHashData(hHash, data, data.Length, 0))
                    {
                        error = "Отказ получения хэш. Функция CryptHashData";
                        Crypto.CryptDestroyHash(hHash);
                        Crypto.CryptReleaseContext(hProv, 0);
                        return false;
                    }
                    byte[] hashValue = new byte[Config.HASH_LENGTH];
                    // Config.HASH_LENGTH is passed by reference, so this call may overwrite that
                    // shared field for later calls.
                    if (!Crypto.CryptGetHashParam(hHash, HP_HASHVAL, hashValue, ref Config.HASH_LENGTH, 0))
                    {
                        error = "Отказ получения хэш. Функция CryptGetHashParam";
                        Crypto.CryptDestroyHash(hHash);
                        Crypto.CryptReleaseContext(hProv, 0);
                        return false;
                    }
                    HashValueAsBase64 = Convert.ToBase64String(hashValue);
                    if (hHash != IntPtr.Zero)
                    {
                        Crypto.CryptDestroyHash(hHash);
                    }
                    if (hProv != IntPtr.Zero)
                    {
                        Crypto.CryptReleaseContext(hProv, 0);
                    }
                    return true;
                }
                else
                {
                    error = "Отказ получения хэш. Функция CryptAcquireContext";
                    return false;
                }
            }
            catch (Exception ex)
            {
                error = "Ошибка при получении хэш: " + ex.Message;
                return false;
            }          
        }
    }
}
