/*
 * Maps digit values to characters: the string's length is the radix, and index n gives the digit
 * for n, as NumberHelper.ToRadixString uses it.
 */
namespace Wellazo.Numberics;

public class RadixCharSet
{
    public static RadixCharSet HexRadixCharSet { get; } = new RadixCharSet("0123456789ABCDEF");

    public static RadixCharSet ExcelRadixCharSet { get; } = new RadixCharSet("ABCDEFGHIJKLMNOPQRSTUVWXYZ");
    string RadixString = "0123456789";

    public RadixCharSet(string radixString) => RadixString = radixString;

    public int Radix => RadixString.Length;

    public char this[int num] => RadixString[num];
}
