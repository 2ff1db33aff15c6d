/*
 * Checks XMLCanonicalizer output and failure reporting, and HashCreater digests, including its
 * failure when the shared Config.HASH_LENGTH is set below the digest size.
 */
using CryptoSnake;
using Xunit;

public class CryptoSnakeTests
{
    [Fact]
    public void CanonicalFormRenamesNamespacesDropsXmlnsAndEscapesText()
    {
        var canonicalizer = new XMLCanonicalizer();
        Assert.True(canonicalizer.TranslateToCanonical(
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" +
            "<doc xmlns=\"urn:a\" xmlns:b=\"urn:b\" id=\"1\"><b:item kind=\"x &amp; &quot;y&quot; &lt;z\">one</b:item><c/>fish &amp; &lt;chips&gt;</doc>"));
        // Each element gets the n1 prefix with its own namespace declaration, the source xmlns
        // attributes are dropped, empty elements are written out in full, and entity escapes stay
        // as they were.
        Assert.Equal(
            "<n1:doc xmlns:n1=\"urn:a\" id=\"1\"><n1:item xmlns:n1=\"urn:b\" kind=\"x &amp; &quot;y&quot; &lt;z\">one</n1:item><n1:c></n1:c>fish &amp; &lt;chips&gt;</n1:doc>",
            canonicalizer.XMLCanonicalizerResult);

        Assert.False(canonicalizer.TranslateToCanonical("<a><b></a>"));
        Assert.StartsWith("Ошибка загрузки XML", canonicalizer.Error);
    }

    [Fact]
    public void HashGivesGostR341194DigestAgainOnTheSameObject()
    {
        // One HashCreater hashes twice, so the second Hash call has to start from a fresh hash
        // state.
        var hasher = new HashCreater();
        Assert.True(hasher.Hash("abc"));
        Assert.Equal("soUFbb8Y1zktdnc2lSTdFHR0We2BQ5l+Fjsphvkv1Cw=", hasher.HashValueAsBase64);
        Assert.True(hasher.Hash("message digest"));
        Assert.Equal("vGBB3SqkAev6bpiGc0F0/r20cpqpctYPVJrDmylyG6A=", hasher.HashValueAsBase64);
    }

    [Fact]
    public void HashFailsWhenTheSharedLengthIsTooSmallForTheDigest()
    {
        // HASH_LENGTH is static and shared, so it is restored in finally for the other tests.
        Config.HASH_LENGTH = 16;
        try
        {
            var hasher = new HashCreater();
            Assert.False(hasher.Hash("abc"));
            Assert.EndsWith("CryptGetHashParam", hasher.Error);
        }
        finally
        {
            Config.HASH_LENGTH = 32;
        }
    }
}
