/*
 * Opens help pages by passing a built address to Process.Start. The address is formed from a base,
 * an optional page query value and an optional bookmark fragment; strPage and strBookmark are
 * appended without encoding.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace SybeLix.Client
{
  public class SYMENIAHelp
  {
    // eg: ShowHelp("Folders", "manual") 
    public static void ShowHelp(string strPage, string strBookmark)
    {
      String strUrl = "http://docs.example/svsdoc/";
      strUrl = strUrl + "index.php?URL=" + strPage + "#" + strBookmark;
      Process.Start(strUrl);
    }
    // eg: ShowHelp("Folders") 
    public static void ShowHelp(string strPage)
    {
      String strUrl = "http://docs.example/svsdoc/";
      strUrl = strUrl + "index.php?URL=" + strPage;
      Process.Start(strUrl);
    }
    // eg: ShowHelp() 

    public static void ShowHelp()
    {
      Process.Start("http://docs.example/svsdoc/");
    }
  }
}
