/*
 * Sets up an Acomba company on disk, fills it through the AcombaX client, then drives frmAcomba as
 * a user would and checks the rows it wrote to the company database. Each test first prepares a
 * folder holding the company's JSON file. It names that folder in ACOMBAX_DONNEES and points
 * parametre row 1 at that company, all before logging in. The finally block undoes each of these
 * steps, so later tests see the previous company, no variable, no folder and no user. The AcombaX
 * session is logged out before the form runs its own import.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RENSATIX;
using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;
using WELMEVEX.SDK.API;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004: frmAcomba imports the chart of accounts and the customers of the company's Acomba books
    // (the SDK stand-in's store file) into the company database.
    public class AcombaTests
    {
        [Fact]
        public void L_importation_copie_les_comptes_et_les_clients_d_Acomba()
        {
            // The key, user and password that frmAcomba's import button logs in with.
            const string cle = "VOTRE-CLE-DEVELOPPEUR", usager = "supervisor", motDePasse = "VOTRE-MOT-DE-PASSE", societe = "SocieteTestsAcomba";
            // The tick count drops its first eight digits and keeps the fast-changing tail, so
            // each run gets its own account number, customer number and folder and does not meet
            // rows left by an earlier run.
            string suffixe = DateTime.Now.Ticks.ToString().Substring(8);
            string compte = "T" + suffixe, numeroClient = "AC" + suffixe;
            var dossier = Path.Combine(Path.GetTempPath(), "acombax-" + suffixe);
            Directory.CreateDirectory(dossier);
            // The company file grants the login used below: one user with its password, one
            // developer key, and no tables yet, so the books start empty.
            File.WriteAllText(Path.Combine(dossier, societe + ".json"),
                "{\"Usagers\":{\"" + usager + "\":\"" + motDePasse + "\"},\"ClesDev\":[\"" + cle + "\"],\"Tables\":{}}");
            Environment.SetEnvironmentVariable("ACOMBAX_DONNEES", dossier);
            // The company now set in parametre is kept so the finally block can put it back.
            var ancienneSociete = (string)Scalaire("select societeacomba from parametre where numero = 1");
            Sql("update parametre set societeacomba = @s where numero = 1", ("@s", societe));
            Connecter();
            try
            {
                // The books: one account, one customer with its contact, address, e-mail and phone.
                var acomba = new AcombaX("localhost", 8002) { DevKey = cle };
                // Login comes before GetNew and Save, which work in the logged-in company.
                acomba.Login(usager, motDePasse, societe);
                var a = acomba.GetNew<Account>();
                a.Number = compte; a.Type = "Revenu"; a.Category = "Ventes"; a.Description_0 = "Ventes de tapis";
                acomba.Save(a);
                var c = acomba.GetNew<Customer>();
                c.Number = numeroClient; c.SortKey = "TAPIS"; c.IsActive = true;
                c.Contact = acomba.GetNew<Contact>();
                // These language and IsActive values are what the expected "1|1" at the end of the
                // customer row checks.
                c.Contact.Name = "Tapis Beauce"; c.Contact.LanguageId = "EN-CA";
                var adresse = acomba.GetNew<Address>();
                adresse.StreetAddress = "12 rue Principale"; adresse.City = "Saint-Georges"; adresse.ZipCode = "G5Y 1A1";
                c.Contact.Addresses.Add(adresse);
                var courriel = acomba.GetNew<Email>();
                courriel.Address = "info@tapisbeauce.test";
                c.Contact.Emails.Add(courriel);
                var tel = acomba.GetNew<Phone>();
                // The fax type is checked against TypeTelephone.fax in the last assertion, so the
                // mapping of phone types is tested, not just the number.
                tel.Number = "418-555-0101"; tel.TypeId = "PhoneType.Fax";
                c.Contact.Phones.Add(tel);
                acomba.ARService.SaveCustomer(c);
                acomba.Logout();

                // As the Acomba import menu does: the form, the two boxes, the button.
                using (var f = new frmAcomba())
                {
                    f.Show();
                    Champ<CheckBox>(f, "chkComptes").Checked = true;
                    Champ<CheckBox>(f, "chkClients").Checked = true;
                    // The label is read right after the click, so the import is expected to have
                    // run to its end before PerformClick returns.
                    Champ<Qios.DevSuite.Components.QButton>(f, "btnImporter").PerformClick();
                    Assert.Equal("Terminé", Champ<Label>(f, "lblImportation").Text);
                }

                // concat_ws joins the columns with '|', so one string compare checks the type,
                // category and description together.
                Assert.Equal("Revenu|Ventes|Ventes de tapis", Scalaire("select concat_ws('|', type, categorie, description) from comptes where numero = @n", ("@n", compte)));
                Assert.Equal("TAPIS|Tapis Beauce|12 rue Principale|Saint-Georges|G5Y 1A1|info@tapisbeauce.test|1|1",
                    Scalaire("select concat_ws('|', cle_tri, nom, adresse, ville, code_postal, courriel, langue, actif) from client_s where numero = @n", ("@n", numeroClient)));
                Assert.Equal("418-555-0101|" + (int)RENSATIX.Entites.Parametre.TypeTelephone.fax,
                    Scalaire("select concat_ws('|', t.numero, t.type) from client_s_telephone t join client_s c on c.idclient = t.idclient where c.numero = @n", ("@n", numeroClient)));
            }
            finally
            {
                // A null previous company is written back as an empty string.
                Sql("update parametre set societeacomba = @s where numero = 1", ("@s", ancienneSociete ?? ""));
                Environment.SetEnvironmentVariable("ACOMBAX_DONNEES", null);
                // The recursive delete removes the company file and anything written next to it.
                Directory.Delete(dossier, true);
                Auth.Usager = null;
            }
        }

        // Running the customer import a second time keeps one row per related contact (name and type).
        [Fact]
        public void La_reimportation_des_clients_ne_double_pas_leurs_contacts()
        {
            // Same setup as the first test, with its own company name and folder prefix, so the
            // two tests never share a store.
            const string cle = "VOTRE-CLE-DEVELOPPEUR", usager = "supervisor", motDePasse = "VOTRE-MOT-DE-PASSE", societe = "SocieteTestsAcombaContacts";
            string suffixe = DateTime.Now.Ticks.ToString().Substring(8);
            string numeroClient = "ACC" + suffixe;
            var dossier = Path.Combine(Path.GetTempPath(), "acombax-contacts-" + suffixe);
            Directory.CreateDirectory(dossier);
            File.WriteAllText(Path.Combine(dossier, societe + ".json"),
                "{\"Usagers\":{\"" + usager + "\":\"" + motDePasse + "\"},\"ClesDev\":[\"" + cle + "\"],\"Tables\":{}}");
            Environment.SetEnvironmentVariable("ACOMBAX_DONNEES", dossier);
            var ancienneSociete = (string)Scalaire("select societeacomba from parametre where numero = 1");
            Sql("update parametre set societeacomba = @s where numero = 1", ("@s", societe));
            Connecter();
            try
            {
                // One customer whose purchaser is another contact of the books.
                var acomba = new AcombaX("localhost", 8002) { DevKey = cle };
                acomba.Login(usager, motDePasse, societe);
                var acheteur = acomba.GetNew<Contact>();
                acheteur.Name = "Julie Achats"; acheteur.DefaultPhoneNumber = "418-555-0111";
                // The purchaser is saved first so that it has an Id for the relationship below to
                // point to.
                acomba.Save(acheteur);
                var c = acomba.GetNew<Customer>();
                c.Number = numeroClient; c.SortKey = "PLANCHERS"; c.IsActive = true;
                c.Contact = acomba.GetNew<Contact>();
                c.Contact.Name = "Planchers Lévis";
                var relation = acomba.GetNew<Relationship>();
                // The Purchaser relationship type is what the final assertion expects as
                // TypeContact.achats.
                relation.SourceContactId = acheteur.Id; relation.TypeId = "RelationshipType.Purchaser";
                c.Contact.TargetRelationships.Add(relation);
                acomba.ARService.SaveCustomer(c);
                acomba.Logout();

                // Two full imports of the same customer; the second must update the contacts
                // written by the first instead of adding them again.
                for (int fois = 0; fois < 2; fois++)
                    using (var f = new frmAcomba())
                    {
                        f.Show();
                        Champ<CheckBox>(f, "chkClients").Checked = true;
                        Champ<Qios.DevSuite.Components.QButton>(f, "btnImporter").PerformClick();
                        Assert.Equal("Terminé", Champ<Label>(f, "lblImportation").Text);
                    }

                // group_concat joins every contact row of the customer with commas, so a duplicate
                // from the second import would show up as a second comma-separated entry and fail
                // the equality; Convert.ToString turns the scalar into a string before the
                // compare.
                Assert.Equal("Julie Achats|" + (int)RENSATIX.Entites.Parametre.TypeContact.achats,
                    Convert.ToString(Scalaire("select group_concat(concat_ws('|', t.nom, t.type)) from client_s_contact t join client_s c on c.idclient = t.idclient where c.numero = @n", ("@n", numeroClient))));
            }
            finally
            {
                Sql("update parametre set societeacomba = @s where numero = 1", ("@s", ancienneSociete ?? ""));
                Environment.SetEnvironmentVariable("ACOMBAX_DONNEES", null);
                Directory.Delete(dossier, true);
                Auth.Usager = null;
            }
        }
    }
}
