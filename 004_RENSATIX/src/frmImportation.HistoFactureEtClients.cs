/*
 * Two bulk imports and a license setting are driven from buttons on the import form. One streams a
 * pipe-delimited history file into the historique_facture MySQL table in batches of 2000 lines,
 * writing each batch to a temporary file that LOAD DATA LOCAL INFILE then reads. Another reads a
 * tab-delimited customer file, skips its header row, builds one customer per row with contact,
 * address, tax group, sales rep, email and phones, and saves it through Data.acombax.ARService,
 * advancing a shared progress counter per line. The third stores an encrypted license count in the
 * application settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;
using MySqlConnector;
using Region = WELMEVEX.Acomba.PocoContext.Region;

namespace RENSATIX
{
    public partial class frmImportation : Form
    {
       

        /// <summary>
        /// Lines are buffered, and each time 2000 accumulate they are written to TEMPHIST2.txt and
        /// bulk-loaded, then the buffer restarts. For 4500 input lines this runs two loads of 2000
        /// inside the loop and one of 500 after it. The button turns green only after the final
        /// load; any exception skips that and propagates.
        /// </summary>
        private void btnInsertHistoFacture_Click(object sender, EventArgs e)
        {
            using (Connexion c = new Connexion(true))
            {
                using (StreamReader sr = new StreamReader(AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPHIST.txt"))
                {
                    MySqlConnector.MySqlCommand cmd = c.MySqlCommande;

                    ((System.Data.Common.DbConnection)cmd.Connection).Open();
                    string ligne;
                    int myint = 0;
                    List<string> goodLine = new List<string>();
                    while ((ligne = sr.ReadLine()) != null)
                    {

                        goodLine.Add(ligne);
                        myint++;
                        if (myint == 2000)
                        {
                            // UTF-8 without a byte-order mark keeps the first field of the first
                            // row free of BOM bytes. WriteAllLines ends lines with
                            // Environment.NewLine, which on Windows matches the '\r\n' terminator
                            // declared in the SQL.
                            File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPHIST2.txt", goodLine, new UTF8Encoding(false));
                            var h = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPHIST2.txt";
                            // The C# literal puts real carriage-return and line-feed characters
                            // into the SQL text. The twelve '|'-separated fields are mapped to the
                            // listed columns in file order.
                            cmd.CommandText = "LOAD DATA LOCAL INFILE " + "\"" + h + "\"" + "INTO TABLE historique_facture FIELDS TERMINATED BY '|' LINES TERMINATED BY " + "'\r\n'" + "(Id,Reference,Date,idusager,Module,TypeChangement,DonneeAvant,DonneeApres,Commentaire,CodeProd,SequenceLigne, idsuccursale);";
                            // Doubling backslashes lets the Windows path survive MySQL
                            // string-literal escaping, so params\TEMPHIST2.txt appears as
                            // params\\TEMPHIST2.txt in the statement. The CR/LF characters contain
                            // no backslash and are left untouched.
                            cmd.CommandText = cmd.CommandText.Replace("\\", "\\\\");
                            cmd.ExecuteNonQuery();
                            // The same temp file is overwritten by the next batch, so only the new
                            // list's lines are loaded each time.
                            goodLine = new List<string>();
                            myint = 0;
                        }
                    }
                    sr.Close();

                    // This flushes the remainder. When the line count is an exact multiple of
                    // 2000, or the input is empty, an empty file is written and this load inserts
                    // nothing.
                    File.WriteAllLines(AppDomain.CurrentDomain.BaseDirectory + "params\\TEMPHIST2.txt", goodLine, new UTF8Encoding(false));
                    var h2 = AppDomain.CurrentDomain.BaseDirectory.ToString() + "params\\TEMPHIST2.txt";
                    cmd.CommandText = "LOAD DATA LOCAL INFILE " + "\"" + h2 + "\"" + "INTO TABLE historique_facture FIELDS TERMINATED BY '|' LINES TERMINATED BY " + "'\r\n'" + "(Id,Reference,Date,idusager,Module,TypeChangement,DonneeAvant,DonneeApres,Commentaire,CodeProd,SequenceLigne, idsuccursale);";
                    cmd.CommandText = cmd.CommandText.Replace("\\", "\\\\");
                    cmd.ExecuteNonQuery();
                    ((System.Data.Common.DbConnection)cmd.Connection).Close();
                }
            }

            btnInsertHistoFacture.BackColor = Color.Green;
        }




        /// <summary>
        /// InputBox returns an empty string when cancelled, which the blank check turns into a
        /// no-op.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            string test1 = Interaction.InputBox("Entrez le nombre de license désirée", "Licenses");
            if (string.IsNullOrWhiteSpace(test1)) return;
            try
            {
                // Parsing and then re-formatting normalizes the text, so " 007" is stored as "7".
                // Non-numeric input raises FormatException, caught below. A value outside the
                // Int32 range raises OverflowException, which this catch does not handle.
                int num = Convert.ToInt32(test1);
                // The setting holds the encrypted text, not the number itself.
                string test2 = Methodes.EncryptString(Methodes.ToSecureString(num.ToString()));
                Methodes.AddOrUpdateAppSettings("Licenses", test2);
            }
            catch(FormatException ex)
            {
                MessageBox.Show(ex.Message, "Erreur");
            }
        }

        /// <summary>
        /// The first line is a header. Progress counts every line, header included, so it reaches
        /// the file length whether rows save or fail. A failing row shows a message box and the
        /// loop continues with the next row.
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd1 = new OpenFileDialog();
            if (ofd1.ShowDialog().Equals(DialogResult.Cancel))
                return;
            string[] fichier = File.ReadAllLines(ofd1.FileName);
            SetMax(fichier.Length);
            // Country CA and region QC are looked up once and shared by every address. First
            // throws if either is missing, and since this runs before the loop and outside any
            // catch, the whole import stops.
            QueryParameters<Country> countrys = new QueryParameters<Country>();
            countrys.AddWhere(x => x.ISOCode == "CA");
            Country country1 = Data.acombax.Read<Country>(countrys).First();

            QueryParameters<Region> regions = new QueryParameters<Region>();
            regions.AddWhere(x => x.Code == "QC");
            Region region1 = Data.acombax.Read<Region>(regions).First();


            int count = 0;
            foreach (string line in fichier) {
                ccv mc = new ccv();
                // Row zero is only counted, never parsed.
                if (count == 0)
                {
                    count++;
                    SetProgress(count);
                    SetQuantite(count.ToString() + "/" + fichier.Length.ToString());
                }else
                {
                    // StringSplitOptions.None keeps empty fields, so column positions stay fixed
                    // when a value is blank. Column 21 is read for every row, so a row with fewer
                    // than 22 fields throws IndexOutOfRangeException; the outer handler catches it
                    // and the row is skipped.
                    mc.ligneNet = line.Split(new[] { "\t" }, StringSplitOptions.None);
                
                    try
                    {
                        // Clearing the contact's collections means the saved customer carries only
                        // the address, email and phones built from this row.
                        Customer customer = Data.acombax.GetNew<Customer>();
                        if(customer.Contact == null) customer.Contact = Data.acombax.GetNew<Contact>();
                        customer.Contact.Phones.Clear();
                        customer.Contact.Addresses.Clear();
                        customer.Contact.Emails.Clear();

                        customer.Number = mc.ligneNet[0];
                        customer.SortKey = mc.ligneNet[1];
                        customer.Contact.FirstNameCareOf = mc.ligneNet[2];
                        // Column 1 serves as both the sort key and the contact name.
                        customer.Contact.Name = mc.ligneNet[1];
                        // Only the exact text "1" makes the customer active; "01", "true" or blank
                        // give inactive.
                        if (mc.ligneNet[7].Equals("1"))
                            customer.IsActive = true;
                        else
                            customer.IsActive = false;
                        customer.Contact.LanguageId = "FR-CA";
                        //ADRESSE
                        if (mc.ligneNet[3].Contains('"')) mc.ligneNet[3] = mc.ligneNet[3].Replace("\"", "");
                        if (mc.ligneNet[4].Contains('"')) mc.ligneNet[4] = mc.ligneNet[4].Replace("\"", "");
                        Address address = Data.acombax.GetNew<Address>();

                        address.StreetAddress = mc.ligneNet[3];
                        address.City = mc.ligneNet[4];
                        address.ZipCode = mc.ligneNet[5];
                        address.TypeId = "AddressType.Other";
                        address.Country = country1;
                        address.Region = region1;
                        customer.Contact.Addresses.Add(address);

                        QueryParameters<TaxGroup> taxgroups = new QueryParameters<TaxGroup>();
                        // Tax group numbers are compared as zero-padded two-character text: "5"
                        // matches "05", while "12" is unchanged.
                        taxgroups.AddWhere(tx => tx.Number == mc.ligneNet[6].PadLeft(2, '0'));
                        TaxGroup taxgroup = null;
                        try
                        {
                            // With no matching group, First throws, and the empty catch turns that
                            // into a null tax group instead of skipping the customer.
                            taxgroup = Data.acombax.Read<TaxGroup>(taxgroups).First();
                        }
                        catch (Exception) { }
                        customer.TaxGroup = taxgroup;


                        QueryParameters<SalesRep> salesrep = new QueryParameters<SalesRep>();
                        salesrep.AddWhere(sr => sr.Number == mc.ligneNet[10]);
                        SalesRep sr1 = null;
                        try
                        {
                            // The same pattern applies here: an unknown sales rep number in column
                            // 10 leaves SalesRep null.
                            sr1 = Data.acombax.Read<SalesRep>(salesrep).First();
                        }
                        catch (Exception) { }
                        customer.SalesRep = sr1;

                        // Email and phones are added only when their column is non-blank, so empty
                        // columns create no entries.
                        if (!string.IsNullOrWhiteSpace(mc.ligneNet[13])) {
                            Email myemail = Data.acombax.GetNew<Email>();
                            myemail.Address = mc.ligneNet[13];
                            myemail.TypeId = "EmailType.Primary";
                            customer.Contact.Emails.Add(myemail);
                        }

                        if (!string.IsNullOrWhiteSpace(mc.ligneNet[15]))
                        {
                            Phone phone = Data.acombax.GetNew<Phone>();
                            phone.Number = mc.ligneNet[15];
                            phone.Extension = mc.ligneNet[16];
                            // The type stays 0 when column 17 is not a number, and an empty column
                            // also raises FormatException, giving 0.
                            int MyTypeTel = 0;
                            try
                            {
                                MyTypeTel = Convert.ToInt32(mc.ligneNet[17]);
                            }
                            catch (FormatException) { }
                            
                                // Code 2 maps to fax, 3 to mobile and 4 to pager; 0, 1 and any
                                // other value give a regular phone. For example "3" yields
                                // PhoneType.Mobile and "x" yields PhoneType.Phone.
                                switch (MyTypeTel)
                                {
                                    case 0:
                                        phone.TypeId = "PhoneType.Phone";
                                        break;
                                    case 1:
                                        phone.TypeId = "PhoneType.Phone";
                                        break;
                                    case 2:
                                        phone.TypeId = "PhoneType.Fax";
                                        break;
                                    case 3:
                                        phone.TypeId = "PhoneType.Mobile";
                                        break;
                                    case 4:
                                        phone.TypeId = "PhoneType.Pager";
                                        break;
                                    default:
                                        phone.TypeId = "PhoneType.Phone";
                                        break;
                                }                           
                            
                            customer.Contact.Phones.Add(phone);
                        }

                        // The second phone uses columns 18 to 20 with the same type mapping as the
                        // first.
                        if (!string.IsNullOrWhiteSpace(mc.ligneNet[18]))
                        {
                            Phone phone = Data.acombax.GetNew<Phone>();
                            phone.Number = mc.ligneNet[18];
                            phone.Extension = mc.ligneNet[19];
                            int MyTypeTel = 0;
                            try
                            {
                                MyTypeTel = Convert.ToInt32(mc.ligneNet[20]);
                            }
                            catch (FormatException) { }                    
                        
                        
                                switch (MyTypeTel)
                                {
                                    case 0:
                                        phone.TypeId = "PhoneType.Phone";
                                        break;
                                    case 1:
                                        phone.TypeId = "PhoneType.Phone";
                                        break;
                                    case 2:
                                        phone.TypeId = "PhoneType.Fax";
                                        break;
                                    case 3:
                                        phone.TypeId = "PhoneType.Mobile";
                                        break;
                                    case 4:
                                        phone.TypeId = "PhoneType.Pager";
                                        break;
                                    default:
                                        phone.TypeId = "PhoneType.Phone";
                                        break;
                                }                            
                            
                            customer.Contact.Phones.Add(phone);
                        }
                        // A blank column 21 marks the contact as an individual, and any text there
                        // marks it as not one.
                        if (string.IsNullOrWhiteSpace(mc.ligneNet[21]))
                            customer.Contact.IsIndividual = true;
                        else
                            customer.Contact.IsIndividual = false;

                        try
                        {
                            // count is incremented on success and on every failure path, keeping
                            // progress aligned with the lines read.
                            Data.acombax.ARService.SaveCustomer(customer);
                            count++;
                            SetProgress(count);
                            SetQuantite(count.ToString() + "/" + fichier.Length.ToString());
                        }
                        catch (Microsoft.IdentityModel.SecurityTokenService.FailedAuthenticationException Cr)
                        {
                            // Authentication and service faults from the save are reported and the
                            // row is skipped. Each failure opens a modal box, so the import pauses
                            // until it is dismissed.
                            MessageBox.Show(Cr.Message);
                            count++;
                            SetProgress(count);
                            SetQuantite(count.ToString() + "/" + fichier.Length.ToString());
                            continue;
                        }
                        catch (System.ServiceModel.FaultException Cx)
                        {
                            MessageBox.Show(Cx.Message);
                            count++;
                            SetProgress(count);
                            SetQuantite(count.ToString() + "/" + fichier.Length.ToString());
                            continue;
                        }
                    }
                    catch (Exception exX)
                    {
                        // Any other error is reported the same way, such as a short row or a phone
                        // type too large for Int32, and the loop moves on.
                        MessageBox.Show(exX.Message);
                        count++;
                        SetProgress(count);
                        SetQuantite(count.ToString() + "/" + fichier.Length.ToString());
                    }
                }
                
            }
            // This is shown once after the last line, however many rows failed.
            MessageBox.Show("Terminé");
        }

        // Ligne du fichier d'importation, découpée par tabulations.
        private class ccv
        {
            /// <summary>
            /// A fresh instance is created for each line, so fields never carry over from the
            /// previous row.
            /// </summary>
            public string[] ligneNet;
        }
    }
}
