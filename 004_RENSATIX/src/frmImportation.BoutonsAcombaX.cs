/*
 * Imports suppliers from a tab-separated file into the accounting service behind Data.acombax and
 * tries to delete every customer or supplier that service returns. It also starts a background
 * product import, loads two pipe-separated files into MySQL tables, creates local users for sales
 * reps that have none, and fills in the seller on transactions that have none using an invoice
 * file. The file import reports progress through the form's SetMax, SetProgress and SetQuantite.
 * The product import is the only handler that runs off the UI thread, on the form's newThread
 * field. Failures and completion are reported to the user in message boxes rather than returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows.Forms;

using WELMEVEX;
using RENSATIX.Entites;

namespace RENSATIX
{
	public partial class frmImportation : System.Windows.Forms.Form
	{
/// <summary>
/// Reads the chosen file line by line and turns each line after the first into one supplier saved
/// through APService.SaveSupplier. Columns used: 0 number, 1 name, 2 street, 3 city, 4 zip, 5 tax
/// group, 7 sort key, 8 payment term, 9 web site, 10 first name/care of, 11 email, 12–23 four phone
/// triples of number, extension and type, 42 region code and 43 country ISO code. A line therefore
/// needs at least 44 fields.
/// </summary>
void button11_Click(object sender, System.EventArgs e)
{
System.Windows.Forms.OpenFileDialog fleDlog = new System.Windows.Forms.OpenFileDialog();
if(fleDlog.ShowDialog().Equals(System.Windows.Forms.DialogResult.Cancel))
{
return;
}
// The whole file is held in memory. The maximum is the raw line count including the header,
// because the header also advances the counter below.
string[] fileArray2 = System.IO.File.ReadAllLines(fleDlog.FileName);
this.SetMax(fileArray2.Length);
int f = 0;
foreach(string st in fileArray2)
{
// The first line is treated as a header. It is only counted, never imported.
if(f == 0)
{
f++;
this.SetProgress(f);
this.SetQuantite(f.ToString() + "/" + fileArray2.Length.ToString());
}
else
{
// StringSplitOptions.None keeps empty fields, so column positions stay fixed even when a value is
// blank. A line with too few fields throws at the first missing index; the outer catch shows the
// error, counts the line and moves on.
string[] ligneNet = st.Split(new string[]{"\t"},System.StringSplitOptions.None);
try{
WELMEVEX.Acomba.PocoContext.Supplier NewRecord = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Supplier>();
																				// Makes sure a contact exists and empties its
																				// address, phone and email collections, so the saved
																				// record holds only what this line adds.
																				if( NewRecord.Contact == null ) NewRecord.Contact = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Contact>();
																																	((System.Collections.ObjectModel.Collection<WELMEVEX.Acomba.PocoContext.Address>) NewRecord.Contact.Addresses).Clear();
																									((System.Collections.ObjectModel.Collection<WELMEVEX.Acomba.PocoContext.Phone>) NewRecord.Contact.Phones).Clear();
																									((System.Collections.ObjectModel.Collection<WELMEVEX.Acomba.PocoContext.Email>) NewRecord.Contact.Emails).Clear();
																NewRecord.Number = ligneNet[0];
																NewRecord.SortKey = Methodes.RemoveDiacritics(ligneNet[7]).Trim();
																NewRecord.Contact.Name = Methodes.RemoveDiacritics(ligneNet[1]).Trim();
																NewRecord.Contact.FirstNameCareOf = Methodes.RemoveDiacritics(ligneNet[10]).Trim();
																NewRecord.IsActive = true;
																NewRecord.Contact.LanguageId = "FR-CA";
																NewRecord.Contact.WebSite = ligneNet[9];
																// Double quotes are removed from street and city.
																// For example, a field read as "12, rue Principale"
																// with its quotes becomes 12, rue Principale.
																if(ligneNet[2].Contains('"'))
																{
																ligneNet[2] = ligneNet[2].Replace("\"","");
																}
																if(ligneNet[3].Contains('"'))
																{
																ligneNet[3] = ligneNet[3].Replace("\"","");
																}
																NewRecord.Contact.IsIndividual = false;
																WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Country> parm = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Country>(); 
																((WELMEVEX.NavigationParameters<WELMEVEX.Acomba.PocoContext.Country>)parm).AddWhere(p => p.ISOCode.Equals(ligneNet[43]));
																// First() throws when no country has the ISO code in
																// column 43. The same applies to the region in
																// column 42 and the tax group in column 5. Any of
																// these failures abandons the whole line through the
																// outer catch.
																WELMEVEX.Acomba.PocoContext.Country pays = Data.acombax.Read(parm).First();
																WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Region> parm1 = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Region>(); 
																										((WELMEVEX.NavigationParameters<WELMEVEX.Acomba.PocoContext.Region>)parm1).AddWhere(p => p.Code.Equals(ligneNet[42]));
																WELMEVEX.Acomba.PocoContext.Region region = Data.acombax.Read(parm1).First();
																WELMEVEX.Acomba.PocoContext.Address adresse = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Address>(); 
																						adresse.StreetAddress = Methodes.RemoveDiacritics(ligneNet[2]).Trim();
						adresse.City = Methodes.RemoveDiacritics(ligneNet[3]).Trim();
						adresse.ZipCode = ligneNet[4];
						adresse.TypeId = "AddressType.Other";
						adresse.Country = pays;
						adresse.Region = region;
						((System.Collections.ObjectModel.Collection<WELMEVEX.Acomba.PocoContext.Address>) NewRecord.Contact.Addresses).Add(adresse);
					
											WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.TaxGroup> parm2 = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.TaxGroup>(); 
																								{
																								((WELMEVEX.NavigationParameters<WELMEVEX.Acomba.PocoContext.TaxGroup>)parm2).AddWhere(tx => tx.Number.Equals(ligneNet[5]));
																								}
																{
																WELMEVEX.Acomba.PocoContext.TaxGroup taxe = Data.acombax.Read(parm2).First(); 
																NewRecord.TaxGroup = taxe;
																				
																}
								
											WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.APPaymentTerm> parm3 = new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.APPaymentTerm>(); 
																								{
																								((WELMEVEX.NavigationParameters<WELMEVEX.Acomba.PocoContext.APPaymentTerm>)parm3).AddWhere(mod => mod.Number.Equals(ligneNet[8]));
																								}
																{
																// The payment term is optional. A failed or empty
																// lookup leaves it null and the supplier is still
																// saved.
																WELMEVEX.Acomba.PocoContext.APPaymentTerm paiFourn = null; 
																try{
																paiFourn = Data.acombax.Read(parm3).First(); 
																}catch(Exception){}
																NewRecord.APPaymentTerm = paiFourn;
																				
																}

																		// An email is added only when column 11 has
																		// non-blank text.
																		if(!String.IsNullOrWhiteSpace(ligneNet[11]))
																{
																WELMEVEX.Acomba.PocoContext.Email email = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Email>(); 
																								email.Address = ligneNet[11];
								email.TypeId = "EmailType.Primary";
								((System.Collections.ObjectModel.Collection<WELMEVEX.Acomba.PocoContext.Email>) NewRecord.Contact.Emails).Add(email);
					
												}
					// The type in column 14 maps as follows: 2 gives Fax, 3 Mobile and 4 Pager,
					// while 0, 1, any other number, blank or text gives Phone. For example, "3"
					// gives Mobile and "x" leaves t2 at 0, so Phone. A number too large for Int32
					// throws OverflowException, which this catch does not take, so the line is
					// skipped.
					if(!String.IsNullOrWhiteSpace(ligneNet[12]))
																{
																WELMEVEX.Acomba.PocoContext.Phone cell = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Phone>(); 
																								cell.Number = ligneNet[12];
								cell.Extension = ligneNet[13];
								int t2 = 0;
								try{
								t2 = Convert.ToInt32(ligneNet[14]);
								}catch(FormatException){}
								switch(t2)
								{
								case 0:
												cell.TypeId = "PhoneType.Phone";
												break;
											case 1:
												cell.TypeId = "PhoneType.Phone";
												break;
											case 2:
												cell.TypeId = "PhoneType.Fax";
												break;
											case 3:
												cell.TypeId = "PhoneType.Mobile";
												break;
											case 4:
												cell.TypeId = "PhoneType.Pager";
												break;
											default:
												cell.TypeId = "PhoneType.Phone";
												break;
										}
								((System.Collections.ObjectModel.Collection<WELMEVEX.Acomba.PocoContext.Phone>) NewRecord.Contact.Phones).Add(cell);
					
												}
					// Second phone, from columns 15 to 17, using the same type mapping.
					if(!String.IsNullOrWhiteSpace(ligneNet[15]))
																{
																WELMEVEX.Acomba.PocoContext.Phone t3 = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Phone>(); 
																								t3.Number = ligneNet[15];
								t3.Extension = ligneNet[16];
								int t4 = 0;
								try{
								t4 = Convert.ToInt32(ligneNet[17]);
								}catch(FormatException){}
								switch(t4)
								{
								case 0:
												t3.TypeId = "PhoneType.Phone";
												break;
											case 1:
												t3.TypeId = "PhoneType.Phone";
												break;
											case 2:
												t3.TypeId = "PhoneType.Fax";
												break;
											case 3:
												t3.TypeId = "PhoneType.Mobile";
												break;
											case 4:
												t3.TypeId = "PhoneType.Pager";
												break;
											default:
												t3.TypeId = "PhoneType.Phone";
												break;
										}
								((System.Collections.ObjectModel.Collection<WELMEVEX.Acomba.PocoContext.Phone>) NewRecord.Contact.Phones).Add(t3);
					
												}
					// Third phone, from columns 18 to 20, using the same type mapping.
					if(!String.IsNullOrWhiteSpace(ligneNet[18]))
																{
																WELMEVEX.Acomba.PocoContext.Phone t5 = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Phone>(); 
																								t5.Number = ligneNet[18];
								t5.Extension = ligneNet[19];
								int t6 = 0;
								try{
								t6 = Convert.ToInt32(ligneNet[20]);
								}catch(FormatException){}
								switch(t6)
								{
								case 0:
												t5.TypeId = "PhoneType.Phone";
												break;
											case 1:
												t5.TypeId = "PhoneType.Phone";
												break;
											case 2:
												t5.TypeId = "PhoneType.Fax";
												break;
											case 3:
												t5.TypeId = "PhoneType.Mobile";
												break;
											case 4:
												t5.TypeId = "PhoneType.Pager";
												break;
											default:
												t5.TypeId = "PhoneType.Phone";
												break;
										}
								((System.Collections.ObjectModel.Collection<WELMEVEX.Acomba.PocoContext.Phone>) NewRecord.Contact.Phones).Add(t5);
					
												}
					// Fourth phone, from columns 21 to 23, using the same type mapping.
					if(!String.IsNullOrWhiteSpace(ligneNet[21]))
																{
																WELMEVEX.Acomba.PocoContext.Phone t7 = Data.acombax.GetNew<WELMEVEX.Acomba.PocoContext.Phone>(); 
																								t7.Number = ligneNet[21];
								t7.Extension = ligneNet[22];
								int t8 = 0;
								try{
								t8 = Convert.ToInt32(ligneNet[23]);
								}catch(FormatException){}
								switch(t8)
								{
								case 0:
												t7.TypeId = "PhoneType.Phone";
												break;
											case 1:
												t7.TypeId = "PhoneType.Phone";
												break;
											case 2:
												t7.TypeId = "PhoneType.Fax";
												break;
											case 3:
												t7.TypeId = "PhoneType.Mobile";
												break;
											case 4:
												t7.TypeId = "PhoneType.Pager";
												break;
											default:
												t7.TypeId = "PhoneType.Phone";
												break;
										}
								((System.Collections.ObjectModel.Collection<WELMEVEX.Acomba.PocoContext.Phone>) NewRecord.Contact.Phones).Add(t7);
					
												}
						// Authentication failures and service faults are caught apart from lookup
						// and parsing errors. Each handler shows the message, advances the counter
						// and goes on to the next line, so one bad line does not stop the import.
						try{try{Data.acombax.APService.SaveSupplier(NewRecord);f++;this.SetProgress(f);
this.SetQuantite(f.ToString() + "/" + fileArray2.Length.ToString());
}
catch(Microsoft.IdentityModel.SecurityTokenService.FailedAuthenticationException tdx){
									MessageBox.Show(tdx.Message);
					f++;this.SetProgress(f);
				this.SetQuantite(f.ToString() + "/" + fileArray2.Length.ToString());
				continue;
				}}
catch(System.ServiceModel.FaultException se){
									MessageBox.Show(se.Message);
					f++;this.SetProgress(f);
				this.SetQuantite(f.ToString() + "/" + fileArray2.Length.ToString());
				continue;
				}
											}catch(Exception err){MessageBox.Show(err.Message);
					f++;this.SetProgress(f);
				this.SetQuantite(f.ToString() + "/" + fileArray2.Length.ToString());}
}
}
// Shown once the loop has gone through every line.
MessageBox.Show("Terminé");
 }
/// <summary>
/// Tries to delete every customer. With 5 customers where the second fails: pass 1 deletes A, pass
/// 2 fails on B so echecs becomes 1, and passes 3 to 5 skip B and delete C, D and E. B remains
/// after exactly 5 attempts.
/// </summary>
void button12_Click(object sender, System.EventArgs e)
{
Cursor = Cursors.AppStarting;
// The count is taken once, before any delete. When it is zero the loop never runs.
int nombre = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.Customer>(new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer>()).ToList<WELMEVEX.Acomba.PocoContext.Customer>().Count;
int f = 0;
int echecs = 0;
while(f < nombre)
{
try{
// Always reads the first remaining customer after those that already failed rather than indexing
// by f, because each successful delete shifts the list; the count taken before the loop caps the
// number of attempts, and a customer that fails to delete is skipped on later passes.
WELMEVEX.Acomba.PocoContext.Customer client = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.Customer>(new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Customer>()).Skip(echecs).First(); 
Data.acombax.Delete(client);
}catch(Exception err){
echecs++;
// The normal cursor is restored while the error box is open, then set back to busy so the loop can
// continue.
Cursor = Cursors.Default;
MessageBox.Show(err.Message);
			Cursor = Cursors.AppStarting;
		}
f++;
}
Cursor = Cursors.Default;
MessageBox.Show("Terminé");
}
void button13_Click(object sender, System.EventArgs e)
{
Cursor = Cursors.AppStarting;
// Same bounded retry loop as the customer purge, applied to suppliers.
int nombre = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.Supplier>(new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Supplier>()).ToList<WELMEVEX.Acomba.PocoContext.Supplier>().Count;
int f = 0;
int echecs = 0;
while(f < nombre)
{
try{
// Same pattern as the customer purge: re-read the first remaining supplier after those that
// already failed each pass, bounded by the count taken before the loop, so failed deletes are
// skipped and later suppliers are still attempted.
WELMEVEX.Acomba.PocoContext.Supplier client = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.Supplier>(new WELMEVEX.QueryParameters<WELMEVEX.Acomba.PocoContext.Supplier>()).Skip(echecs).First(); 
Data.acombax.Delete(client);
}catch(Exception err){
echecs++;
Cursor = Cursors.Default;
MessageBox.Show(err.Message);
			Cursor = Cursors.AppStarting;
		}
f++;
}
Cursor = Cursors.Default;
MessageBox.Show("Terminé");
}
/// <summary>
/// Starts a product import from the chosen file on a background thread. It takes either the whole
/// file, or one supplier, category and sales unit picked by the user.
/// </summary>
private void btnInsererProduit_Click(object sender, System.EventArgs e)
{
OpenFileDialog fleDlog = new OpenFileDialog();
if(fleDlog.ShowDialog().Equals(DialogResult.Cancel))
{
return;
}
Importation imp = new Importation();
// These are static fields of Importation, so any import code reading them sees the values set
// here. A non-numeric branch count throws before any thread is created.
Importation.isClosing = false;
Importation.nombreSuccursale = Convert.ToInt32(this.txtSuccursale.Text);

// Answering Yes requires a supplier, then a category, then a sales unit. Cancelling any of the
// three returns without starting a thread.
if(MessageBox.Show("Importation d'un fournisseur?","Attention",MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
		{
		Comptabilite.frmRechercheFournisseur frm = new Comptabilite.frmRechercheFournisseur(false, false, false, false);
		frm.ShowDialog();
		if(frm.FournisseurSelectionne == null)
		{
		return;
		}
	Categorie cat = frmRecherche.Rechercher<Categorie>(Categorie.GetListeCategorie(),
	new string[]{ Langue.GetChaine("Numero"), Langue.GetChaine("Description Française"), Langue.GetChaine("Description Anglaise") },
		new bool[]{ true, true, true },
		new bool[]{ true, true, true });
		if(cat != null)
		{
		Mesure selectedMes = null;
		selectedMes = frmRecherche.Rechercher<Mesure>(Singleton.GetInstance.GetDatabase.GetUniteVente.GetLstUniteVente(null,null,true),
	new string[]{ Langue.GetChaine("Code Français"),Langue.GetChaine("Code Anglais"),Langue.GetChaine("Description Française"), Langue.GetChaine("Description Anglaise") },
		new bool[]{ true, true,true,true },
		new bool[]{ true ,true,true, true });
		if(selectedMes != null)
		{
		// The lambda captures the file name, the form, the category, the supplier number and the
		// unit, so the import runs with the choices made here.
		newThread = new Thread(() => imp.InsérerProduitPourUneCategorie(fleDlog.FileName,this,cat,frm.FournisseurSelectionne.Numero,selectedMes));
		}
		else return;
	
		}
		else return;
	
		}
else newThread = new Thread(() => imp.InsérerProduit(fleDlog.FileName,this));
// Start returns immediately. SetButtons runs right away on the UI thread and does not wait for the
// import to finish.
newThread.Start();

SetButtons(this);

}
/// <summary>
/// Bulk-loads params\TEMPASSIGN.txt into installationassignation and params\TEMPOCCUR.txt into
/// installationoccurence, both read from the application folder. Fields are separated by '|' and
/// lines end with CRLF. The column lists give the order of the fields in each file.
/// </summary>
void button16_Click(object sender, System.EventArgs e)
{
using(var Connexion = new Connexion(true)){
MySqlConnector.MySqlCommand cmd = Connexion.MySqlCommande;
var path = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPASSIGN.txt";

    cmd.CommandText = @"LOAD DATA LOCAL INFILE """ + path + "\" INTO TABLE installationassignation FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(Id,IdSuccursale,Ordre,NoReference,IdUsagerVendeur,NoClient);";
    // MySQL reads a backslash inside a string literal as an escape, so the path's backslashes are
    // doubled. For example, C:\App\params becomes C:\\App\\params. The \r\n here are real control
    // characters, not backslashes, so they are left as they are.
    cmd.CommandText = cmd.CommandText.Replace("\\", "\\\\");
    // One open connection serves both loads. The button turns green only if neither statement
    // throws.
    cmd.Connection.Open();
    cmd.ExecuteNonQuery();
	
	var path1 = AppDomain.CurrentDomain.BaseDirectory.ToString() + @"params\TEMPOCCUR.txt";
	    cmd.CommandText = @"LOAD DATA LOCAL INFILE """ + path1 + "\" INTO TABLE installationoccurence FIELDS TERMINATED BY '|' LINES TERMINATED BY '\r\n'(Id,IdAssignation,Date,TempsReserve,Statut,ModeLivraison,Commentaire,DateLivre,DatePrepare,DateSorti,DateAnnule,DateReporte,DateChangement,idfournservice,idusagerannulation);";
    cmd.CommandText = cmd.CommandText.Replace("\\", "\\\\");
    cmd.ExecuteNonQuery();
    cmd.Connection.Close();
    cmd.Parameters.Clear();
    } 
    btnInsererHoraire.BackColor = Color.Green;
}

/// <summary>
/// Creates a local user for each sales rep whose number matches no user's NoVendeur. Reps that
/// already have a user are skipped, so running it again does not duplicate those users.
/// </summary>
void button17_Click(object sender, System.EventArgs e)
{
Cursor = Cursors.AppStarting;
QueryParameters<WELMEVEX.Acomba.PocoContext.SalesRep> parm = new QueryParameters<WELMEVEX.Acomba.PocoContext.SalesRep>();
// The include loads each rep's Contact with the same read, which lets its name be copied below.
parm.AddInclude((Expression<Func<WELMEVEX.Acomba.PocoContext.SalesRep, object>>)(v => v.Contact));
List<WELMEVEX.Acomba.PocoContext.SalesRep> lstVendeur = Data.acombax.Read(parm).ToList();
foreach(var vendeur in lstVendeur)
{
Usager util = Singleton.GetInstance.LstUsagers.Find(u => u.NoVendeur == vendeur.Number);
if(util != null) continue;

util = new Usager();

if(vendeur.Contact != null)
{
if(vendeur.Contact.Name != null)
{
// Names are cut to 255 characters. A 300-character name keeps its first 255.
if(vendeur.Contact.Name.Length > 255) util.Nom = vendeur.Contact.Name.Substring(0,255);
else util.Nom = vendeur.Contact.Name;
}
else util.Nom = string.Empty;
}
else util.Nom = string.Empty;
if(vendeur.SortKey.Length > 255) util.NomUsager = vendeur.SortKey.Substring(0,255);
else util.NomUsager = vendeur.SortKey;
// When the sort key is blank, the contact name becomes the user name.
if(string.IsNullOrWhiteSpace(util.NomUsager)) util.NomUsager = util.Nom;
util.NoVendeur = vendeur.Number;
util.Prenom = string.Empty;
util.Commentaire = string.Empty;
util.Courriel = string.Empty;
util.MotDePasse = string.Empty;
// Created users are inactive and have empty password, email and printer settings.
util.Actif = false;
util.ImprimanteCouponCaisse = string.Empty;
util.ImprimanteRecuDefault = string.Empty;
util.Enregistrer();
}
Cursor = Cursors.Default;
btnVendeurManquant.BackColor = Color.Green;
}
/// <summary>
/// Builds a map from invoice number (field 0) to seller number (field 7) out of a '~'-separated
/// file. It then sets idusagervendeur on every transaction that has 0 there, using the user whose
/// NoVendeur equals that seller.
/// </summary>
void button18_Click(object sender, System.EventArgs e)
{
SortedList<int,string> lstVendeur = new SortedList<int, string>();
var fileName = AppDomain.CurrentDomain.BaseDirectory + @"params/IMPORTATION/i_facture.txt";
using (System.IO.MemoryMappedFiles.MemoryMappedFile mmf = System.IO.MemoryMappedFiles.MemoryMappedFile.CreateFromFile(fileName)) 
{
using (Stream mmfStream = mmf.CreateViewStream())
using (StreamReader reader = new StreamReader(mmfStream, System.Text.Encoding.UTF7))
{
string line;
while ((line = reader.ReadLine()) != null)
{
 // A memory-mapped view can be longer than the file, and the extra bytes read back as NUL
 // characters. Those are removed here.
 if (line.Contains("\0"))
 {
 line = line.Replace("\0","");
 }
 // Empty lines and lines starting with '*' are ignored. A repeated invoice number makes
 // SortedList.Add throw, and a non-numeric one makes the conversion throw; either way the handler
 // stops.
 if(line != "" && line.Substring(0,1) != "*")
 {
 var lstMots = line.Split('~');
 lstVendeur.Add(Convert.ToInt32(lstMots[0]),lstMots[7].Trim());
 }
 

}
}
}
// Select Data

MySqlConnector.MySqlConnection Connecter = new MySqlConnector.MySqlConnection(Util.GetConnectionString(null, true, null));
MySqlConnector.MySqlCommand MySqlcmd = new MySqlConnector.MySqlCommand();
MySqlcmd.Connection = Connecter;
// The reference column is read as an int and later used as the invoice-number key.
MySqlcmd.CommandText = "select id, reference from transaction where idusagervendeur = 0;";

MySqlcmd.Connection.Open();
MySqlConnector.MySqlDataReader dr;
dr = MySqlcmd.ExecuteReader();
List<int[]> noFichiers = new List<int[]>();
while(dr.Read())
{
noFichiers.Add(new int[]{dr.GetInt32(0),dr.GetInt32(1)});
}
// The reader must be closed before the same connection can run the update commands.
dr.Close();
MessageBox.Show(noFichiers.Count.ToString());
// Mise à jour de la database
MySqlcmd.Parameters.Add("@idVendeur",MySqlConnector.MySqlDbType.Int32);
MySqlcmd.Parameters.Add("@idTransac",MySqlConnector.MySqlDbType.Int32);
MySqlcmd.CommandText = "update transaction set idusagervendeur = @idVendeur where id = @idTransac;";
foreach(var noUnique in noFichiers)
{
// A reference missing from the file throws KeyNotFoundException and ends the loop. Updates already
// executed remain in place.
var vendeur = lstVendeur[noUnique[1]];
Usager util = Singleton.GetInstance.LstUsagers.Find(u => u.NoVendeur == vendeur);
// A transaction whose seller matches no user keeps idusagervendeur at 0.
if(util != null) 
{
MySqlcmd.Parameters["@idVendeur"].Value = util.Id;
MySqlcmd.Parameters["@idTransac"].Value = noUnique[0];
MySqlcmd.ExecuteNonQuery();
}
}


// The connection is closed only after every update has run.
MySqlcmd.Connection.Close();
MessageBox.Show("Terminé");
}
}
}
