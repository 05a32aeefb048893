/*
 * XORs each character of the text with the key, returning null to callers from other assemblies.
 */
using System.Reflection;

internal class Module1
{
  public static string SERT(string text, int key)
  {
    if (Assembly.GetExecutingAssembly().FullName != Assembly.GetCallingAssembly().FullName)
      return null;
    System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
    for (int index = 0; index < text.Length; ++index)
      stringBuilder.Append((char) (text[index] ^ key));
    return stringBuilder.ToString();
  }
}
