namespace CryptoSnake
{
    /// <summary>
    /// The CSP and hash algorithm that HashCreater uses. HASH_LENGTH is a field, not a constant,
    /// because CryptGetHashParam writes the returned length back into it.
    /// </summary>
    public static class Config
    {
        public const string PROVIDER_NAME = "Crypto-Pro GOST R 34.10-2001 Cryptographic Service Provider";
        public const int PROVIDER_ID = 75;   // PROV_GOST_2001_DH
        public const int ALG_ID = 0x801e;    // CALG_GR3411, GOST R 34.11-94
        public static int HASH_LENGTH = 32;
    }
}
