/*
 * Checks the vCard reader and writer by writing a populated card to a temp file and parsing it
 * back, by parsing a hand-built version 2.1 card that mixes character sets, quoted-printable
 * values and a folded line, and by parsing a minimal 3.0 card. Each test gets its file from
 * Path.GetTempFileName and deletes it in a finally block, so the file is removed even when an
 * assertion fails.
 */
using System;
using System.IO;
using System.Text;
using Norsalia.Utils.Mime.vCard;
using Xunit;

namespace ManageOne.Tests.Utils
{
    public class VCardTests
    {
        [Fact]
        public void WrittenCardReadsBack()
        {
            // The name, nickname and street are non-ASCII, so reading them back equal tests the
            // charset handling of both ToFile and Parse.
            vCard card = new vCard();
            // Only the first of the five name parts is set, and the later check joins FirstName
            // and LastName, so it passes whichever of the two the value lands in.
            card.Name = new Name("张三", "", "", "", "");
            card.NickName = "小张";
            card.Organization = "Acme";
            // One number of each type, added in this order; the read-back checks expect the same
            // order and type for each entry, so Parse must keep file order and map every type back
            // on its own.
            card.PhoneNumbers.Add(PhoneNumberType_enum.Voice, "1");
            card.PhoneNumbers.Add(PhoneNumberType_enum.Home, "2");
            card.PhoneNumbers.Add(PhoneNumberType_enum.Mobile, "3");
            card.PhoneNumbers.Add(PhoneNumberType_enum.Fax, "4");
            card.PhoneNumbers.Add(PhoneNumberType_enum.Work, "5");
            // Only the street and the postal code are filled, and the other parts are empty
            // strings; the read-back checks those two fields and the Work type.
            card.Addresses.Add(DeliveryAddressType_enum.Work, "", "", "长安街1号", "", "", "100000", "");
            card.EmailAddresses.Add(EmailAddressType_enum.Preferred, "z@a.cn");
            card.BirthDate = new DateTime(1980, 1, 2);
            // The note holds a CRLF, and it must come back exactly, so the writer has to keep the
            // line break inside the NOTE value instead of letting it end the property.
            card.NoteText = "line1\r\nline2";

            string file = Path.GetTempFileName();
            try
            {
                card.ToFile(file);
                // A fresh instance, so every value checked below comes from the file and not from
                // the card that wrote it.
                vCard read = new vCard();
                read.Parse(file);

                Assert.Equal("张三", read.Name.FirstName + read.Name.LastName);
                Assert.Equal("小张", read.NickName);
                Assert.Equal("Acme", read.Organization);
                // Title was never set, and after parsing it must stay null rather than become an
                // empty string.
                Assert.Null(read.Title);
                Assert.Equal(5, read.PhoneNumbers.Count);
                Assert.Equal(PhoneNumberType_enum.Voice, read.PhoneNumbers[0].NumberType);
                Assert.Equal(PhoneNumberType_enum.Home, read.PhoneNumbers[1].NumberType);
                Assert.Equal(PhoneNumberType_enum.Mobile, read.PhoneNumbers[2].NumberType);
                Assert.Equal(PhoneNumberType_enum.Fax, read.PhoneNumbers[3].NumberType);
                Assert.Equal("4", read.PhoneNumbers[3].Number);
                Assert.Equal(PhoneNumberType_enum.Work, read.PhoneNumbers[4].NumberType);
                Assert.NotEqual(read.PhoneNumbers[0].NumberType, read.PhoneNumbers[4].NumberType);
                DeliveryAddress address = read.Addresses[0];
                Assert.Equal("长安街1号", address.Street);
                Assert.Equal("100000", address.PostalCode);
                Assert.Equal(DeliveryAddressType_enum.Work, address.AddressType);
                Assert.Equal("z@a.cn", read.EmailAddresses[0].Email);
                Assert.Equal(new DateTime(1980, 1, 2), read.BirthDate);
                Assert.Equal("line1\r\nline2", read.NoteText);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void HandWrittenCardWithCharsetAndQuotedPrintableParses()
        {
            // The bytes are built by hand because TITLE is written as raw GB2312 bytes between
            // ASCII parts, which writing one .NET string would re-encode.
            string file = Path.GetTempFileName();
            StringBuilder text = new StringBuilder();
            text.Append("BEGIN:VCARD\r\nVERSION:2.1\r\n");
            // The N value is UTF-8 bytes in quoted-printable form; its two parts are expected back
            // with the second part first in FirstName + LastName.
            text.Append("N;CHARSET=UTF-8;ENCODING=QUOTED-PRINTABLE:=E7=8E=8B;=E4=BA=94;;;\r\n");
            text.Append("TITLE;CHARSET=GB2312:");
            byte[] head = Encoding.ASCII.GetBytes(text.ToString());
            byte[] title = Encoding.GetEncoding("gb2312").GetBytes("经理");
            // The tail checks that a soft line break "a=" joins to "ab", that TYPE=CELL,VOICE
            // comes back as Mobile, that the "item1." group prefix on EMAIL is skipped, that a
            // bare TEL is Voice, that BDAY is read as yyyyMMdd, and that a line starting with a
            // space continues the URL.
            byte[] tail = Encoding.ASCII.GetBytes("\r\nNOTE;ENCODING=QUOTED-PRINTABLE:a=\r\nb\r\nTEL;TYPE=CELL,VOICE:139\r\n"
                + "item1.EMAIL;TYPE=INTERNET:w@x.cn\r\nTEL:010\r\nBDAY:19800102\r\nURL:http://x.cn/\r\n folded\r\nEND:VCARD\r\n");
            using (FileStream f = File.Create(file))
            {
                f.Write(head, 0, head.Length);
                f.Write(title, 0, title.Length);
                f.Write(tail, 0, tail.Length);
            }
            try
            {
                vCard card = new vCard();
                card.Parse(file);
                Assert.Equal("五王", card.Name.FirstName + card.Name.LastName);
                Assert.Equal("经理", card.Title);
                Assert.Equal("ab", card.NoteText);
                Assert.Equal(PhoneNumberType_enum.Mobile, card.PhoneNumbers[0].NumberType);
                Assert.Equal(PhoneNumberType_enum.Voice, card.PhoneNumbers[1].NumberType);
                Assert.Equal("w@x.cn", card.EmailAddresses[0].Email);
                Assert.Equal(new DateTime(1980, 1, 2), card.BirthDate);
                Assert.Equal("http://x.cn/folded", card.HomeURL);
                // With no ADR line the collection is empty rather than null, and with no ORG line
                // Organization stays null.
                Assert.Equal(0, card.Addresses.Count);
                Assert.Null(card.Organization);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CardWithoutNameOrBirthday()
        {
            string file = Path.GetTempFileName();
            // A 3.0 card that holds only ORG, to show which defaults absent properties leave.
            File.WriteAllText(file, "BEGIN:VCARD\r\nVERSION:3.0\r\nORG:X\r\nEND:VCARD\r\n");
            try
            {
                vCard card = new vCard();
                card.Parse(file);
                // A missing N leaves Name null, a missing NOTE leaves NoteText null, and a missing
                // BDAY leaves BirthDate at DateTime.MinValue.
                Assert.Null(card.Name);
                Assert.Null(card.NoteText);
                Assert.Equal(DateTime.MinValue, card.BirthDate);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
