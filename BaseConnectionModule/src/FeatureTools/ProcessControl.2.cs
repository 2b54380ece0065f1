/*
 * Two ProcessControl members read the license record that FInfo returns. MarkLicense takes a text
 * from that record's strSN and looks for it among the entries GetData returns. If the text is
 * absent, it appends the text to the stored bytes and writes them back with SetData. It then
 * returns a hash of a string built from the text and strKeyComment, written out as decimal byte
 * values. Every path past the first empty check logs a PLoggerAppActivity through bct. GetLInfo
 * reads the same record to build labelled pieces for license type, start date, end date and
 * licensee, and passes them to bex in one fixed order.
 */
using BaseConnectionModule.Protection;
using NorvaRo.Licensing;
using PLogTools;
using System;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace FeatureTools
{
  public partial class ProcessControl : IStorage
  {
    /// <summary>
    /// Returns string.Empty when no text is found, on an exception, or when SetData fails. Returns
    /// the string from FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(39798) when the text is already stored,
    /// and otherwise the decimal rendering of the hash.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string MarkLicense()
    {
      // text stays string.Empty unless both the record and its strKey are non-null, so the bcs
      // check below then receives the empty value.
      string text = string.Empty;
      try
      {
        // FInfo is called again for each field access; the record and its strKey must both be
        // non-null before strSN is read.
        if (this.FInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(39500)) != null && this.FInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(39576)).strKey != null)
        {
          text = (string)this.beu((object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(39652), (object)this.FInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(39662)).strSN);
        }
        // When bcs reports true for text, the method returns before anything is logged, read or
        // stored.
        if (this.bcs((object)text))
        {
          return string.Empty;
        }
        byte[] array = new byte[0];
        // The stored entries are only split and compared when GetData returns LMX_SUCCESS and the
        // bytes are non-null.
        if (XFormation.LMXDATA.LMX_SUCCESS == this.GetData(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(39738), out array) && array != null)
        {
          // OAGBGCDGPOLCHCLLHLNBPLFPEBJNFELFEMAE turns the stored bytes into string entries; an
          // entry equal to text means it was recorded before.
          string[] array2 = this.OAGBGCDGPOLCHCLLHLNBPLFPEBJNFELFEMAE(array);
          foreach (string text2 in array2)
          {
            // The comparison uses string ==, so it is an exact, case-sensitive match.
            if (!this.bcs((object)text2) && text2 == text)
            {
              PLoggerAppActivity plogistoolsglobal = new PLoggerAppActivity();
              plogistoolsglobal.StatusDescription = this.bcs((object)text) ? string.Empty : text;
              plogistoolsglobal.Title = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(39750);
              bct((object)plogistoolsglobal);
              return OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(39798);
            }
          }
        }
        // The single byte 222 is written through ClientStoreSave under its own key. This only
        // happens when text was not found, and it comes before the new entry is built.
        KLIDDIHMBJLFFKJLCIIAEOEEMGJBAMFMMHJG.ClientStoreSave(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(39816), new byte[]
        {
          222
        });
        // The buffer size is the old bytes, plus bcu(text), plus one separator byte when old bytes
        // exist. Example: with 10 stored bytes and a bcu result of 6, the size is 17.
        byte[] array5 = new byte[array.Length + this.bcu((object)text) + ((array.Length > 0) ? 1 : 0)];
        int num = 0;
        if (array != null)
        {
          foreach (byte b in array)
          {
            array5[num++] = b;
          }
        }
        // Each character of text becomes one byte through the char overload of
        // AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL.
        char[] array3 = (char[])this.bcv((object)text);
        // The separator only goes between existing content and the new text, so the first entry
        // ever stored has none. The layout is old bytes, then the '.' byte, then the new bytes.
        if (array.Length > 0)
        {
          array5[num++] = this.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL('.');
        }
        foreach (char c in array3)
        {
          array5[num++] = this.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(c);
        }
        // The three-argument AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL overload combines a format
        // string, text and strKeyComment into the string that will be hashed.
        string text3 = (string)this.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(39828), (object)text, (object)this.FInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(39846)).strKeyComment);
        char[] array6 = (char[])this.bcv((object)text3);
        // The string is converted one byte per character, the same way as the stored entry.
        byte[] array4 = new byte[array6.Length];
        int num2 = 0;
        foreach (char c2 in array6)
        {
          array4[num2++] = this.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(c2);
        }
        // SetData must succeed before any hashing happens. The assignment inside the condition
        // replaces array4 with the digest from the HashAlgorithm that bef supplies. If SetData
        // fails, the failure log below runs instead.
        if (XFormation.LMXDATA.LMX_SUCCESS == this.SetData(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(39922), array5) && (array4 = ((HashAlgorithm)this.bef()).ComputeHash(array4)) != null)
        {
          // Each digest byte is added as its decimal ToString with no padding, so bytes 5 and 200
          // add the pieces "5" and "200". This means different digests can give the same text.
          text3 = string.Empty;
          foreach (byte b2 in array4)
          {
            text3 = (string)this.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(39934), (object)text3, (object)b2.ToString());
          }
          PLoggerAppActivity plogistoolsglobal3 = new PLoggerAppActivity();
          plogistoolsglobal3.StatusDescription = this.bcs((object)text) ? string.Empty : text;
          plogistoolsglobal3.Title = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(39952);
          bct((object)plogistoolsglobal3);
          return text3;
        }
        // This is reached when SetData does not return LMX_SUCCESS. It logs under its own title
        // and falls through to the empty result.
        PLoggerAppActivity plogistoolsglobal4 = new PLoggerAppActivity();
        plogistoolsglobal4.StatusDescription = this.bcs((object)text) ? string.Empty : text;
        plogistoolsglobal4.Title = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(39986);
        bct((object)plogistoolsglobal4);
      }
      catch (Exception)
      {
        // Any exception above ends up here; text holds whatever value it had reached when the
        // exception was thrown.
        PLoggerAppActivity plogistoolsglobal2 = new PLoggerAppActivity();
        plogistoolsglobal2.StatusDescription = this.bcs((object)text) ? string.Empty : text;
        plogistoolsglobal2.Title = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40018);
        bct((object)plogistoolsglobal2);
      }
      // This empty result is shared by the failure path and the exception path.
      return string.Empty;
    }

    /// <summary>
    /// Builds display text from five parts, each of which stays null or empty when its data is
    /// missing. When MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(604) returns true, the first block is
    /// skipped. In that case flag stays true and the date and licensee parts are still built, while
    /// text and text2 stay null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetLInfo()
    {
      // All five parts start as null and only become empty strings inside the first block.
      string text = null;
      string text2 = null;
      string text3 = null;
      string text4 = null;
      string text5 = null;
      bool flag = true;
      if (!OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.MNGAFBCPJCAPDECEPLLFCJPMPMMLGGEELMCL(604))
      {
        text = string.Empty;
        this.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40050), (object)ProtectionTexts.ResourceManager.GetString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40070)), this.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL(true));
        text2 = string.Empty;
        text3 = string.Empty;
        text4 = string.Empty;
        text5 = string.Empty;
        // flag records whether the record and its strKey exist. When flag is false, no type, date
        // or licensee text is built and those parts stay empty.
        flag = this.FInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40108)) != null && this.FInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40184)).strKey != null;
        if (flag)
        {
          // nLicenseType picks the suffix added to the base label. Any value outside 0 to 4 leaves
          // text2 as the base label alone.
          int num = this.FInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40260)).nLicenseType;
          text2 = (string)this.bev((object)ProtectionTexts.ResourceManager, (object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40336));
          switch (num)
          {
            case 0:
              // For type 0, bew compares strKeyComment with a fixed string and chooses between two
              // suffix resources.
              if (this.bew((object)this.FInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40370)).strKeyComment, (object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40446)))
              {
                text2 = (string)this.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40496), (object)text2, this.bev(this.beg(), (object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40518)));
              }
              else
              {
                text2 = (string)this.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40558), (object)text2, this.bev(this.beg(), (object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40580)));
              }
              break;
            case 1:
              text2 = (string)this.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40620), (object)text2, this.bev(this.beg(), (object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40642)));
              break;
            case 2:
              // Unlike cases 0, 1 and 3, this suffix comes from ProtectionTexts.ResourceManager
              // rather than from beg().
              text2 = (string)this.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40686), (object)text2, this.bev((object)ProtectionTexts.ResourceManager, (object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40708)));
              break;
            case 3:
              text2 = (string)this.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40750), (object)text2, this.bev(this.beg(), (object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40772)));
              break;
            case 4:
              // As in case 2, this suffix is read from ProtectionTexts.ResourceManager.
              text2 = (string)this.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40812), (object)text2, this.bev((object)ProtectionTexts.ResourceManager, (object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40834)));
              break;
          }
        }
      }
      // flag is also true here when the first block was skipped.
      if (flag)
      {
        text3 = ProtectionTexts.ResourceManager.GetString(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40874));
        // The start date is added as the stored string, without being parsed or reformatted.
        text3 = (string)this.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40912), (object)text3, (object)this.FInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40934)).strStartDate);
        text4 = (string)this.bev(this.beg(), (object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41010));
        text4 = (string)this.AENHFKOMDOELCJJKFJCDPBLMPIFDPLMEIOHL((object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41044), (object)text4, (object)this.FInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41066)).strEndDate);
        // The licensee part is only built when strLicensee is non-null and bcs reports false for
        // it; otherwise text5 keeps its earlier value.
        if (this.FInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41142)).strLicensee != null && !this.bcs((object)this.FInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41218)).strLicensee))
        {
          text5 = (string)this.bev((object)ProtectionTexts.ResourceManager, (object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41294));
          // The label and the licensee name are joined through string.Format with a format string
          // taken from FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI.
          text5 = string.Format(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41330), (object)text5, (object)this.FInfo(OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41352)).strLicensee);
        }
      }
      // bex receives the parts in the order licensee, type, start date, end date, then text. The
      // placeholders in its format string must follow that order.
      return (string)this.bex((object)OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41428), (object)new object[]
      {
        text5,
        text2,
        text3,
        text4,
        text
      });
    }
  }
}
