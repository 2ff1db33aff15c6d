/*
 * Declares the advapi32 CryptoAPI calls used for hashing, in their usual order: acquire a provider
 * context, create a hash object on it, feed it data, read the digest, then destroy the hash before
 * releasing the context. Each call returns false on failure, and SetLastError keeps the Win32 code
 * for Marshal.GetLastWin32Error.
 */
using System;
using System.Runtime.InteropServices;

namespace CryptoSnake
{
    /// <summary>
    /// The Windows CryptoAPI functions that HashCreater calls.
    /// </summary>
    public static class Crypto
    {
        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool CryptAcquireContext(ref IntPtr hProv, string pszContainer, string pszProvider, int dwProvType, int dwFlags);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptCreateHash(IntPtr hProv, int Algid, IntPtr hKey, int dwFlags, ref IntPtr phHash);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptHashData(IntPtr hHash, byte[] pbData, int dwDataLen, int dwFlags);

        /// <summary>
        /// pdwDataLen goes in as the size of pbData and comes back as the byte count; a buffer too
        /// small for the digest makes the call return false.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptGetHashParam(IntPtr hHash, int dwParam, byte[] pbData, ref int pdwDataLen, int dwFlags);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptDestroyHash(IntPtr hHash);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool CryptReleaseContext(IntPtr hProv, int dwFlags);
    }
}
