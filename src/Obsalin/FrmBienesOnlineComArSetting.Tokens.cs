/*
 * Exposes twenty-four public static methods on the settings form, Token01 through Token24, each
 * returning one fixed 32-character string literal. They take no arguments, read or write no
 * fields, and need no call order. Because they are static, a caller can use them without creating
 * or showing a form instance.
 */
namespace Obsalin
{
using Newtonsoft.Json;
using Sunny.UI;

  public partial class FrmBienesOnlineComArSetting : UIEditForm
  {
    /// <summary>
    /// Expression-bodied, so each call returns the same interned literal, and results from repeated
    /// calls compare equal by reference as well as by value.
    /// </summary>
    public static string Token01() => "g4cb0geb34f030af15gcde5eb1d86abf";
      
    public static string Token02() => "gcdae6675406a702a5gff09a1a29e947";
      
    public static string Token03() => "f41c45dfa1ae83fa1b533e3e7505869a";
      
    public static string Token04() => "gfa8c656b068d51ag0ccgaade5ac1775";
      
    public static string Token05() => "d0027cc09208768cfbd53bac9cb0274b";
      
    public static string Token06() => "g98ebbcde55090f4dc75e70336bea186";
      
    public static string Token07() => "g9c2b00efg9a06b5182c0ed5ab1237e7";
      
    public static string Token08() => "gdc5d0d119egc4574270561244022164";
      
    public static string Token09() => "g91eag8e20f0370196c90ef3dfabe5f3";
      
    public static string Token10() => "fda9d6f4dd30f5281a15b0d462d2143b";
      
    public static string Token11() => "g6ag9214bd06fd13e19g8ae2728a62d9";
      
    public static string Token12() => "g052f492c54625068g3gb6e4e4eadfga";
      
    public static string Token13() => "gb8f38e7e176839c919a31fgef13d523";
      
    public static string Token14() => "c648e1668c9085d941d935b06c92ae98";
      
    public static string Token15() => "g67105406c1be1gbc7216817daa50f36";
      
    public static string Token16() => "gebage79cfegbe1b912eaf6791c6f8g3";
      
    public static string Token17() => "g4d613g314ea8ed0527aa216a7dc732g";
      
    public static string Token18() => "g17fff279d90f55f201bfb9e20000gb0";
      
    public static string Token19() => "gf165fee3a47a85e7b546b98d387f398";
      
    public static string Token20() => "gcb0a76d676cac060d06e0954fd95a1d";
      
    public static string Token21() => "f2eaa8701dd5b847301b2005c4c459a9";
      
    public static string Token22() => "ge22ddcf2ae8g5ff268157fge7ac74gc";
      
    public static string Token23() => "e39f186f114525205ff52449de507b6f";
      
    /// <summary>
    /// Last of the series: the names run from 01 to 24 without gaps, and each name maps to exactly
    /// one literal.
    /// </summary>
    public static string Token24() => "g6a9fg62gba27ga7d996e73802ba6a93";
  }

}
