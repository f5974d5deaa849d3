/*
 * Checks the controls' licence validation from outside. The internal validator type is reached by
 * reflection, and its static Check is given certificates that CreateCertificate builds byte by
 * byte in DER. The tests then compare the refusal texts. Der, Integer, Time and Oid each return
 * one complete tag-length-value element, so CreateCertificate nests their results into the
 * certificate structure. A second test clears the validator's static flag and expects the demo
 * warning once while two controls are shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using GarteRen.WF.Controls;
using Xunit;

namespace GarteRen.Tests.Controls
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, so these tests share the
    /// validator's static state and the process's windows without racing.
    /// </summary>
    [Collection("Controls")]
    public class LicenseValidatorTests
    {
        private const string LICENSE_OID = "2.25.152612968357688114784459674715823238630";
        /// <summary>
        /// The validator is not public, so it is looked up by its full name in the assembly that
        /// holds LineDouble.
        /// </summary>
        private static readonly Type VALIDATOR = typeof(LineDouble).Assembly.GetType("GarteRen.WF.Controls.LicenseValidator");

        [Fact]
        public void Refuses_Without_A_Licence_And_With_An_Expired_One()
        {
            const string NOT_FOUND = "The required GarteRen.WF.Controls product license was not found.";
            // The machine block names an invented board and processor, so none of these
            // certificates can match the machine the test runs on.
            byte[] otherMachine = Encoding.UTF8.GetBytes("{\"BaseBoardSerialNumber\":\"OTHER-BOARD\",\"BaseBoardUUID\":\"\","
                + "\"BiosSerialNumber\":\"\",\"ProcessorId\":\"OTHER-CPU\",\"DiskDriveSerialNumber\":\"\"}");
            DateTime now = DateTime.Now;

            // No certificate at all gives the not-found text, and so does a certificate for
            // another product; only a certificate named for the product gets as far as the expiry
            // check.
            Assert.Equal(NOT_FOUND, Check());
            Assert.Equal(NOT_FOUND, Check(CreateCertificate("Another product", now.AddYears(-2), now.AddDays(-1), otherMachine)));
            Assert.Equal("The GarteRen.WF.Controls license has expired.",
                Check(CreateCertificate("GarteRen.WF.Controls", now.AddYears(-2), now.AddDays(-1), otherMachine)));
        }

        [Fact]
        public void Warns_Once_Per_Process_That_The_Controls_Are_The_Demo_And_They_Go_On()
        {
            // Resets the static once-per-process flag, so the warning can fire in this test
            // whatever ran before.
            VALIDATOR.GetField("_reported", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, 0);

            using (Form form = new Form())
            {
                About about = new About();
                form.Controls.Add(new LineDouble());
                form.Controls.Add(about);

                // Two LineDouble controls get handles, the second one added after the form is
                // shown, yet one warning is expected; the About control still gets its handle
                // afterwards.
                Assert.Equal(1, DemoWarning.Run(() =>
                {
                    form.Show();
                    Application.DoEvents();
                    form.Controls.Add(new LineDouble());
                    Application.DoEvents();
                }));
                Assert.True(about.IsHandleCreated);
            }
        }

        /// <summary>
        /// The licence check of the controls over the given certificates: null when one is a
        /// licence, else the reason of the refusal.
        /// </summary>
        private static string Check(params X509Certificate2[] certificates)
        {
            // The null fills the slot of Check's out parameter; reflection writes the refusal
            // reason back into this array, where index 1 is read below.
            object[] arguments = { certificates.AsEnumerable(), null };
            bool licensed = (bool)VALIDATOR.GetMethod("Check", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, arguments);
            Assert.False(licensed);
            return (string)arguments[1];
        }

        /// <summary>
        /// A self-signed certificate named name, valid from from to to, with the licence
        /// extension holding machine.
        /// </summary>
        private static X509Certificate2 CreateCertificate(string name, DateTime from, DateTime to, byte[] machine)
        {
            using (RSA rsa = RSA.Create())
            {
                // The size is set before the key is first used, so the parameters exported below
                // have this size.
                rsa.KeySize = 1024;
                RSAParameters key = rsa.ExportParameters(false);
                // The signature algorithm identifier with a NULL parameter; X.509 needs it both
                // inside the signed part and after it.
                byte[] algorithm = Der(0x30, Oid("1.2.840.113549.1.1.11"), Der(0x05));
                // A name with a single common-name entry; it is used as both issuer and subject,
                // which makes the certificate self-signed.
                byte[] subject = Der(0x30, Der(0x31, Der(0x30, Oid("2.5.4.3"), Der(0x0C, Encoding.UTF8.GetBytes(name)))));
                // The fields come in X.509 order: version 3 (encoded as 2) under tag [0], a random
                // serial from a GUID, the algorithm, issuer, validity, subject and public key
                // info. Last comes tag [3], whose only extension carries the machine bytes in an
                // octet string. The 0 that starts each bit string counts its unused bits.
                byte[] tbs = Der(0x30,
                    Der(0xA0, Integer(new byte[] { 2 })),
                    Integer(Guid.NewGuid().ToByteArray()),
                    algorithm,
                    subject,
                    Der(0x30, Time(from), Time(to)),
                    subject,
                    Der(0x30, Der(0x30, Oid("1.2.840.113549.1.1.1"), Der(0x05)),
                        Der(0x03, new byte[] { 0 }, Der(0x30, Integer(key.Modulus), Integer(key.Exponent)))),
                    Der(0xA3, Der(0x30, Der(0x30, Oid(LICENSE_OID), Der(0x04, machine)))));
                byte[] signature = rsa.SignData(tbs, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                // The certificate is the signed part, the algorithm again, and the signature as a
                // bit string.
                return new X509Certificate2(Der(0x30, tbs, algorithm, Der(0x03, new byte[] { 0 }, signature)));
            }
        }

        /// <summary>
        /// The parts are joined as the content. A length below 0x80 takes one byte; longer content
        /// takes 0x82 and two length bytes, so 300 bytes give 82 01 2C.
        /// </summary>
        private static byte[] Der(byte tag, params byte[][] parts)
        {
            byte[] content = parts.SelectMany(part => part).ToArray();
            List<byte> result = new List<byte> { tag };
            if (content.Length < 0x80)
            {
                result.Add((byte)content.Length);
            }
            else
            {
                result.AddRange(new byte[] { 0x82, (byte)(content.Length >> 8), (byte)content.Length });
            }
            result.AddRange(content);
            return result.ToArray();
        }

        private static byte[] Integer(byte[] bigEndian)
        {
            // DER integers are signed, so a first byte with its top bit set gets a 0 in front to
            // stay positive: C3 … becomes 00 C3 ….
            return Der(0x02, (bigEndian[0] & 0x80) != 0 ? new byte[] { 0 }.Concat(bigEndian).ToArray() : bigEndian);
        }

        private static byte[] Time(DateTime time)
        {
            // UTCTime has a two-digit year and is always written in UTC with a closing Z.
            return Der(0x17, Encoding.ASCII.GetBytes(time.ToUniversalTime().ToString("yyMMddHHmmss") + "Z"));
        }

        private static byte[] Oid(string oid)
        {
            string[] arcs = oid.Split('.');
            // The first two arcs share one byte, computed as first × 40 + second; for 2.5 that
            // gives 85.
            List<byte> result = new List<byte> { (byte)(int.Parse(arcs[0]) * 40 + int.Parse(arcs[1])) };
            foreach (string arc in arcs.Skip(2))
            {
                // Base-128 digits of the decimal text, by long division (an arc may exceed 64 bits).
                List<byte> digits = new List<byte>();
                string rest = arc;
                do
                {
                    StringBuilder quotient = new StringBuilder();
                    int remainder = 0;
                    foreach (char digit in rest)
                    {
                        int value = remainder * 10 + (digit - '0');
                        quotient.Append((char)('0' + value / 128));
                        remainder = value % 128;
                    }
                    // The remainder is the lowest base-128 digit not yet placed, so it goes in
                    // front. Only an arc's last byte lacks the 0x80 continuation bit. For 840, the
                    // first pass gives 72 with quotient 6, and the second gives 6 with the bit, so
                    // the bytes are 86 48.
                    digits.Insert(0, (byte)(remainder | (digits.Count == 0 ? 0 : 0x80)));
                    // A zero quotient trims to an empty string, which ends the loop.
                    rest = quotient.ToString().TrimStart('0');
                }
                while (rest.Length > 0);
                result.AddRange(digits);
            }
            return Der(0x06, result.ToArray());
        }
    }
}
