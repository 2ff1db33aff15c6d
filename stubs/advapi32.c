/* Stand-in for the Windows CryptoAPI (advapi32.dll) with a GOST cryptographic service provider.
 * It exports the functions that CryptoSnake's Crypto class declares; hashing is handed on to the
 * GOST provider of OpenSSL (Debian's libengine-gost-openssl). Built as libadvapi32.so, where Mono's
 * DllImport("advapi32.dll") finds it. */
#include <stdint.h>
#include <openssl/evp.h>
#include <openssl/provider.h>

typedef int BOOL;
typedef uint32_t DWORD;
typedef uintptr_t HANDLE;

#define PROV_GOST_2001_DH 75
#define CRYPT_VERIFYCONTEXT 0xF0000000u
#define CALG_GR3411 0x801e
#define HP_HASHVAL 2

BOOL CryptAcquireContextW(HANDLE *phProv, const uint16_t *container, const uint16_t *provider, DWORD type, DWORD flags)
{
    OSSL_PROVIDER *prov;
    if (type != PROV_GOST_2001_DH || !(flags & CRYPT_VERIFYCONTEXT))
        return 0;
    prov = OSSL_PROVIDER_load(NULL, "gostprov");
    if (prov == NULL)
        return 0;
    *phProv = (HANDLE)prov;
    return 1;
}

BOOL CryptCreateHash(HANDLE hProv, DWORD algid, HANDLE hKey, DWORD flags, HANDLE *phHash)
{
    EVP_MD *md;
    EVP_MD_CTX *ctx;
    if (hProv == 0 || algid != CALG_GR3411)
        return 0;
    md = EVP_MD_fetch(NULL, "md_gost94", NULL);
    if (md == NULL)
        return 0;
    ctx = EVP_MD_CTX_new();
    if (ctx == NULL || !EVP_DigestInit_ex(ctx, md, NULL)) {
        EVP_MD_CTX_free(ctx);
        EVP_MD_free(md);
        return 0;
    }
    EVP_MD_free(md);
    *phHash = (HANDLE)ctx;
    return 1;
}

BOOL CryptHashData(HANDLE hHash, const unsigned char *data, DWORD len, DWORD flags)
{
    return EVP_DigestUpdate((EVP_MD_CTX *)hHash, data, len);
}

BOOL CryptGetHashParam(HANDLE hHash, DWORD param, unsigned char *data, DWORD *len, DWORD flags)
{
    EVP_MD_CTX *ctx = (EVP_MD_CTX *)hHash;
    unsigned int size = EVP_MD_CTX_get_size(ctx);
    if (param != HP_HASHVAL || *len < size)
        return 0;
    if (!EVP_DigestFinal_ex(ctx, data, &size))
        return 0;
    *len = size;
    return 1;
}

BOOL CryptDestroyHash(HANDLE hHash)
{
    EVP_MD_CTX_free((EVP_MD_CTX *)hHash);
    return 1;
}

BOOL CryptReleaseContext(HANDLE hProv, DWORD flags)
{
    return OSSL_PROVIDER_unload((OSSL_PROVIDER *)hProv);
}
