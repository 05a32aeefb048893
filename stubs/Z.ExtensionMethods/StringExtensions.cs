// Stand-in for Z.ExtensionMethods (not served here): the string extensions this project calls,
// in the global namespace as its callers use them.
using System;
using System.Security.Cryptography;
using System.Text;

public static class StringExtensions
{
    public static string ReplaceByEmpty(this string @this, params string[] values)
    {
        foreach (var value in values) @this = @this.Replace(value, "");
        return @this;
    }

    public static string ReplaceLast(this string @this, string oldValue, string newValue)
    {
        var index = @this.LastIndexOf(oldValue, StringComparison.Ordinal);
        return index < 0 ? @this : @this.Remove(index, oldValue.Length).Insert(index, newValue);
    }

    public static string[] Split(this string @this, string separator, StringSplitOptions options = StringSplitOptions.None)
        => @this.Split(new[] { separator }, options);

    public static bool IsNotEmpty(this string @this) => !string.IsNullOrEmpty(@this);

    /// <summary>Encrypts with the RSA key kept in the key container named by key; gives Base64.</summary>
    public static string EncryptRSA(this string @this, string key)
    {
        using (var rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key }))
            return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(@this), true));
    }

    public static string DecryptRSA(this string @this, string key)
    {
        using (var rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key }))
            return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(@this), true));
    }
}
