/*
 * Saves a supplier's telephone numbers, contacts, notes and tax exemptions to MySQL tables using
 * named command parameters, and declares plain data holders for import settings and attestations.
 * Each type that saves data follows one pattern: bind its properties as parameters, set the SQL
 * text, execute, then clear the parameters. The overloads that take a MySqlCommand run on the
 * caller's command and never open or close its connection, so the caller must pass an open one and
 * may run several inserts on it. The parameterless methods build their own Connexion and open and
 * close it around a single statement. Inserts copy the new auto-increment key back into the
 * object's id property.
 */
using System;
using RENSATIX.Entites;
using MySqlConnector;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace RENSATIX.Comptabilite
{
    public partial class Fournisseur
    {

        public partial class Telephone
        {
            /// <summary>
            /// Runs on the caller's command, so its connection must already be open. The parameters
            /// are cleared after executing, so the next insert on the same command can add the same
            /// names to an empty collection. IdTelephone is then read from the command's
            /// LastInsertedId.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                // A blank or whitespace-only extension is stored as NULL rather than as spaces.
                // For example, "  " becomes null here, and the property keeps that null
                // afterwards.
                if (String.IsNullOrWhiteSpace(Poste)) Poste = null;

                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                commande.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
                // The enum is cast to int and sent as a small integer, so the column holds the
                // enum's numeric value, not its name.
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeTelephone;

                // Positional insert: the values must follow the table's column order. The leading
                // null lets MySQL assign the auto-increment id.
                commande.CommandText = "insert into fournisseur_s_telephone values(null, @idFourn, @num, @poste, @type);";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                // LastInsertedId is a long, and Convert.ToInt32 throws OverflowException if the
                // generated id exceeds int range.
                IdTelephone = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// Rewrites the number, extension and type of the row matched by IdTelephone, on a
            /// connection it opens and closes itself. The supplier link is not changed, and an id
            /// that matches no row updates nothing.
            /// </summary>
            public void Update()
            {
                if (String.IsNullOrWhiteSpace(Poste)) Poste = null;

                using (Connexion connect = new Connexion(true))
                {
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@idTel", MySqlDbType.Int32).Value = IdTelephone;
                    commande.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                    commande.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeTelephone;

                    commande.CommandText = "update fournisseur_s_telephone set numero = @num, poste = @poste, type = @type where idfournisseur_telephone = @idTel;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Removes the row matched by IdTelephone. The object keeps its values, so a later
            /// Update on it matches no row.
            /// </summary>
            public void Delete()
            {
                using (Connexion connect = new Connexion(true))
                {
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@idTel", MySqlDbType.Int32).Value = IdTelephone;

                    commande.CommandText = "delete from fournisseur_s_telephone where idfournisseur_telephone = @idTel;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Holds one contact of a supplier and mirrors a row of fournisseur_s_contact.
        /// IdFournisseur has no setter, so it is fixed at construction.
        /// </summary>
        public class Contact
        {
            public int IdContact { get; set; }
            public int IdFournisseur { get; }
            public String Nom { get; set; }
            public String Telephone { get; set; }
            public String Poste { get; set; }
            public String Courriel { get; set; }

            public RENSATIX.Entites.Parametre.TypeContact TypeDeContact { get; set; }

            /// <summary>
            /// Display text. Nothing in this code reads or assigns it, and no statement here writes
            /// it to the database.
            /// </summary>
            public string NomAffichage;

            /// <summary>
            /// Assigns every stored column, including the id. NomAffichage is left null.
            /// </summary>
            public Contact(int idContact, int idFourn, String nom, String tel, String poste, String courriel, RENSATIX.Entites.Parametre.TypeContact type)
            {
                IdContact = idContact;
                IdFournisseur = idFourn;
                Nom = nom;
                this.Telephone = tel;
                Poste = poste;
                Courriel = courriel;
                TypeDeContact = type;
            }

            /// <summary>
            /// Inserts on its own connection. A null Nom becomes an empty string rather than NULL,
            /// while blank telephone, extension and e-mail become NULL. These coercions also change
            /// the object's own properties.
            /// </summary>
            public void Insert()
            {
                if (Nom == null) Nom = String.Empty;
                if (String.IsNullOrWhiteSpace(Telephone)) Telephone = null;
                if (String.IsNullOrWhiteSpace(Poste)) Poste = null;
                if (String.IsNullOrWhiteSpace(Courriel)) Courriel = null;

                using (Connexion connect = new Connexion(true))
                {
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                    commande.Parameters.Add("@nom", MySqlDbType.String).Value = this.Nom;
                    commande.Parameters.Add("@tel", MySqlDbType.String).Value = Telephone;
                    commande.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
                    commande.Parameters.Add("@courriel", MySqlDbType.String).Value = Courriel;
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDeContact;

                    // Same positional column order as the table. The leading null produces the
                    // auto-increment id that is read back below.
                    commande.CommandText = "insert into fournisseur_s_contact values(null, @idFourn, @nom, @tel, @poste, @courriel, @type);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();

                    // Reached only if the insert succeeded. If ExecuteNonQuery throws, IdContact
                    // keeps its previous value.
                    IdContact = Convert.ToInt32(commande.LastInsertedId);
                }
            }

            /// <summary>
            /// Same insert as the parameterless overload, but on the caller's already open command,
            /// so several contacts can be written on one connection. Unlike that overload, this one
            /// shortens the e-mail.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                if (Nom == null) Nom = String.Empty;
                if (String.IsNullOrWhiteSpace(Telephone)) Telephone = null;
                if (String.IsNullOrWhiteSpace(Poste)) Poste = null;
                if (String.IsNullOrWhiteSpace(Courriel)) Courriel = null;

                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                commande.Parameters.Add("@tel", MySqlDbType.String).Value = Telephone;
                commande.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
                // The e-mail is cut to at most 45 characters. For example, a 60-character address
                // is stored as its first 45, a 20-character one is unchanged, and null stays null.
                commande.Parameters.Add("@courriel", MySqlDbType.String).Value = Courriel != null ? Courriel.Substring(0, Math.Min(Courriel.Length, 45)) : Courriel;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDeContact;

                commande.CommandText = "insert into fournisseur_s_contact values(null, @idFourn, @nom, @tel, @poste, @courriel, @type);";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                IdContact = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// Unlike Insert, a null Nom is not replaced with an empty string here. Blank
            /// telephone, extension and e-mail are still turned into NULL.
            /// </summary>
            public void Update()
            {
                if (String.IsNullOrWhiteSpace(Telephone)) Telephone = null;
                if (String.IsNullOrWhiteSpace(Poste)) Poste = null;
                if (String.IsNullOrWhiteSpace(Courriel)) Courriel = null;

                using (Connexion connect = new Connexion(true))
                {
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@idContact", MySqlDbType.Int32).Value = IdContact;
                    commande.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                    commande.Parameters.Add("@tel", MySqlDbType.String).Value = this.Telephone;
                    commande.Parameters.Add("@poste", MySqlDbType.String).Value = Poste;
                    commande.Parameters.Add("@courriel", MySqlDbType.String).Value = Courriel;
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDeContact;

                    commande.CommandText = "update fournisseur_s_contact set nom = @nom, telephone = @tel, poste = @poste, courriel = @courriel, type = @type where idfournisseur_contact = @idContact;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Deletes by IdContact alone; the supplier id plays no part in matching.
            /// </summary>
            public void Delete()
            {
                using (Connexion connect = new Connexion(true))
                {
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdContact;

                    commande.CommandText = "delete from fournisseur_s_contact where idfournisseur_contact = @id;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// A note attached to a supplier, optionally with a reminder date, the user to remind and a
        /// binary attachment. Identity, author, creation date and type are fixed at construction.
        /// Only the title, body, billing flag, reminder fields and attachment can be set later.
        /// </summary>
        public class Note
        {
            public int IdNote { get; set; }
            public int IdFournisseur { get; }
            public int IdUsager { get; }
            public String Titre { get; set; }
            public String Corps { get; set; }
            public DateTime Date { get; }
            public Note.Type TypeDeNote { get; }

            public bool AfficherFacturation { get; set; }
            public DateTime? DateRappel { get; set; }
            public int IdUsagerRappel { get; set; }

            public byte[] PieceJointe { get; set; }

            /// <summary>
            /// The fields from here down are extra display data. This code neither fills nor saves
            /// them.
            /// </summary>
            public string Fournisseur;

            public string DetailsClient;
            public int Retard;
            public string RefTransac;

            /// <summary>
            /// Date is the creation date and cannot change after this. DateRappel and
            /// IdUsagerRappel are not parameters, so they start as null and 0 until set.
            /// </summary>
            public Note(int idNote, int idFourn, int idUsager, string titre, String note, DateTime date, Note.Type type, bool affFacturation, byte[] piecejointe)
            {
                IdNote = idNote;
                IdFournisseur = idFourn;
                IdUsager = idUsager;
                Titre = titre;
                Corps = note;
                Date = date;
                TypeDeNote = type;
                AfficherFacturation = affFacturation;
                PieceJointe = piecejointe;
            }

            /// <summary>
            /// A reminder whose date part equals DateTime(1, 1, 1) counts as no reminder and is
            /// turned into NULL before saving. This applies whatever the time of day, because only
            /// the Date part is compared.
            /// </summary>
            public void Insert()
            {
                if (DateRappel != null && DateRappel.Value.Date == new DateTime(1, 1, 1).Date)
                    DateRappel = null;

                using (Connexion connect = new Connexion(true))
                {
                   
                    MySqlCommand commande = connect.MySqlCommande;

                    commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                    commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = IdUsager;
                    commande.Parameters.Add("@titre", MySqlDbType.String).Value = Titre;
                    commande.Parameters.Add("@note", MySqlDbType.String).Value = Corps;
                    // The creation date is bound with the Date type, while the reminder below uses
                    // DateTime and can carry a time of day.
                    commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date;
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDeNote;
                    // The flag goes through an Int16 parameter; Convert.ToBoolean on a bool
                    // returns it unchanged.
                    commande.Parameters.Add("@affFact", MySqlDbType.Int16).Value = Convert.ToBoolean(AfficherFacturation);
                    commande.Parameters.Add("@dateRappel", MySqlDbType.DateTime).Value = DateRappel;
                    // Sent even when DateRappel is null, so a note without a reminder still stores
                    // whatever IdUsagerRappel holds, which is 0 if it was never set.
                    commande.Parameters.Add("@idUsagerRappel", MySqlDbType.Int32).Value = IdUsagerRappel;
                    // A null attachment is stored as NULL in the longblob column.
                    commande.Parameters.Add("@file", MySqlDbType.LongBlob).Value = PieceJointe;
                    commande.CommandText = "insert into fournisseur_s_note values(null, @idFourn, @idUsager, @titre, @note, @date, @type, @affFact, @dateRappel, @idUsagerRappel,@file);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();

                    IdNote = Convert.ToInt32(commande.LastInsertedId);
                }
            }

            /// <summary>
            /// Same insert and the same year-1 reminder rule, but on the caller's open command.
            /// Parameters are cleared afterwards so the command can be reused.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                if (DateRappel != null && DateRappel.Value.Date == new DateTime(1, 1, 1).Date)
                    DateRappel = null;


                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = IdUsager;
                commande.Parameters.Add("@titre", MySqlDbType.String).Value = Titre;
                commande.Parameters.Add("@note", MySqlDbType.String).Value = Corps;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDeNote;
                commande.Parameters.Add("@affFact", MySqlDbType.Int16).Value = Convert.ToBoolean(AfficherFacturation);
                commande.Parameters.Add("@dateRappel", MySqlDbType.DateTime).Value = DateRappel;
                commande.Parameters.Add("@idUsagerRappel", MySqlDbType.Int32).Value = IdUsagerRappel;
                commande.Parameters.Add("@file", MySqlDbType.LongBlob).Value = PieceJointe;
                commande.CommandText = "insert into fournisseur_s_note values(null, @idFourn, @idUsager, @titre, @note, @date, @type, @affFact, @dateRappel, @idUsagerRappel,@file);";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();

                IdNote = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// Deletes the note row matched by IdNote. The attachment is stored in that same row,
            /// so it is removed with it.
            /// </summary>
            public void Delete()
            {
                using (Connexion connect = new Connexion(true))
                {
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdNote;

                    commande.CommandText = "delete from fournisseur_s_note where idfournisseur_note = @id;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Clears the stored reminder of this note. The SQL sets date_rappel to NULL whatever
            /// DateRappel holds. The check before it only resets the in-memory value when it held
            /// the year-1 date, so a real reminder date stays on the object.
            /// </summary>
            public void DeleteReminder()
            {
                if (DateRappel != null && DateRappel.Value.Date == new DateTime(1, 1, 1).Date)
                    DateRappel = null;

                using (Connexion connect = new Connexion(true))
                {
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote;

                    commande.CommandText = "update fournisseur_s_note set date_rappel = null where idfournisseur_note = @idNote;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Static form of DeleteReminder that needs only the note id. The database and address
            /// are passed to Connexion and default to null.
            /// </summary>
            public static void DeleteReminderWeb(int Idnote, string database = null, string address = null)
            {
                using (Connexion connect = new Connexion(database, address,true))
                {
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = Idnote;

                    commande.CommandText = "update fournisseur_s_note set date_rappel = null where idfournisseur_note = @idNote;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Rewrites only the title, body, billing flag and reminder fields. The supplier,
            /// author, creation date, type and attachment keep their stored values; the attachment
            /// changes only through UpdatePieceJointe.
            /// </summary>
            public void Update()
            {
                if (DateRappel != null && DateRappel.Value.Date == new DateTime(1, 1, 1).Date)
                    DateRappel = null;

                using (Connexion connect = new Connexion(true))
                {
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote;
                    commande.Parameters.Add("@titre", MySqlDbType.String).Value = Titre;
                    commande.Parameters.Add("@note", MySqlDbType.String).Value = Corps;
                    commande.Parameters.Add("@affFact", MySqlDbType.Int16).Value = Convert.ToBoolean(AfficherFacturation);
                    commande.Parameters.Add("@dateRappel", MySqlDbType.DateTime).Value = DateRappel;
                    commande.Parameters.Add("@idUsagerRappel", MySqlDbType.Int32).Value = IdUsagerRappel;

                    commande.CommandText = "update fournisseur_s_note set titre = @titre, note = @note, afficher_facturation = @affFact, date_rappel = @dateRappel, idusager_rappel = @idUsagerRappel where idfournisseur_note = @idNote;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Replaces only the attachment; setting PieceJointe to null first stores NULL. The
            /// reminder check here only adjusts the in-memory DateRappel, because this statement
            /// does not write it.
            /// </summary>
            public void UpdatePieceJointe()
            {
                if (DateRappel != null && DateRappel.Value.Date == new DateTime(1, 1, 1).Date)
                    DateRappel = null;

                using (Connexion connect = new Connexion(true))
                {
                    MySqlCommand commande = connect.MySqlCommande;

                    commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote;
                    commande.Parameters.Add("@file", MySqlDbType.LongBlob).Value = PieceJointe;

                    commande.CommandText = "update fournisseur_s_note set piece_jointe = @file where idfournisseur_note = @idNote;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Tests whether this supplier already has a note with the same title and type,
            /// ignoring IdNote. Once this note is inserted it matches itself. Returns true when at
            /// least one such row exists.
            /// </summary>
            public bool Exist()
            {
                using (Connexion connect = new Connexion(true))
                {
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                    commande.Parameters.Add("@titre", MySqlDbType.String).Value = Titre;
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeDeNote;

                    commande.CommandText = "select idfournisseur_note from fournisseur_s_note where idfournisseur = @idFourn and titre = @titre and type = @type;";

                    commande.Connection.Open();
                    MySqlDataReader lecteur = commande.ExecuteReader();
                    // No row is read; HasRows only reports whether the query matched anything.
                    bool exist = lecteur.HasRows;
                    commande.Connection.Close();
                    commande.Parameters.Clear();

                    return exist;
                }
            }

            /// <summary>
            /// Moves the stored reminder to the given date, time of day included, with no year-1
            /// check. DateRappel on the object is not updated, so code that keeps using this object
            /// still sees the old value.
            /// </summary>
            public void PostPone(DateTime date)
            {
                using (Connexion connect = new Connexion(true))
                {
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = IdNote;
                    commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = date;

                    commande.CommandText = "update fournisseur_s_note set date_rappel = @date where idfournisseur_note = @idNote;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                }
            }
            /// <summary>
            /// Static counterpart of PostPone that takes the note id plus a database and address
            /// for Connexion. Like PostPone, it writes the date without the year-1 check.
            /// </summary>
            public static void PostPoneRappel(int idNote, DateTime nouvelleDate, string database = null, string address = null)
            {
                using (Connexion connect = new Connexion(database, address,true))
                {
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@idNote", MySqlDbType.Int32).Value = idNote;
                    commande.Parameters.Add("@nouvelleDate", MySqlDbType.DateTime).Value = nouvelleDate;

                    commande.CommandText = "UPDATE fournisseur_s_note SET date_rappel = @nouvelleDate WHERE idfournisseur_note = @idNote;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Stored as its numeric value through an Int16 parameter, and Exist matches on it.
            /// Renumbering these members would change the meaning of rows already saved.
            /// </summary>
            public enum Type
            {
                note = 0,
                pieceJointe = 1
            }


        }

        /// <summary>
        /// Links a tax to a supplier as an exemption. The pair IdTaxe and IdFournisseur is both
        /// what Insert writes and what Delete matches on.
        /// </summary>
        public class Exemption
        {
            public int IdTaxe { get; }
            public int IdFournisseur { get; }

            /// <summary>
            /// Descriptive fields filled only by the longer constructor; Insert and Delete ignore
            /// them.
            /// </summary>
            public string Taxe;
            public string DescriptionTaxe;
            public String Devise;
            public decimal Taux;

            /// <summary>
            /// Enough to insert or delete the link. The descriptive fields stay null and Taux stays
            /// 0.
            /// </summary>
            public Exemption(int idTaxe, int idFourn)
            {
                IdTaxe = idTaxe;
                IdFournisseur = idFourn;
            }

            public Exemption(int idTx, int idFourn, String taxe, String descripTaxe, decimal taux, String devise)
            {
                IdTaxe = idTx;
                IdFournisseur = idFourn;
                Taxe = taxe;
                DescriptionTaxe = descripTaxe;
                Taux = taux;
                Devise = devise;
            }

            public void Insert()
            {
                using (Connexion connect = new Connexion(true))
                {
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@idTaxe", MySqlDbType.Int32).Value = IdTaxe;
                    commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;

                    // The table receives only the two ids, in column order, with no generated key
                    // to read back.
                    commande.CommandText = "insert into fournisseur_s_exemption values(@idTaxe, @idFourn);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Both ids must match; deleting a pair that is absent affects no row.
            /// </summary>
            public void Delete()
            {
                using (Connexion connect = new Connexion(true))
                {
                    MySqlCommand commande = connect.MySqlCommande;
                    commande.Parameters.Add("@idTx", MySqlDbType.Int32).Value = IdTaxe;
                    commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;

                    commande.CommandText = "delete from fournisseur_s_exemption where idtaxe = @idTx and idfournisseur = @idFourn;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Import settings for one category: a markup, net-cost and net-price flags, and two
        /// discount values. Plain data with no database code here.
        /// </summary>
        public class ParametresImportation
        {
            public int IdCategorie { get; set; }
            public String Categorie { get; set; }
            public decimal Majoration { get; set; }
            public bool CoutNet { get; set; }
            public decimal EscompteSurPDSF { get; set; }
            public decimal EscompteSuppSurPDSF { get; set; }
            public bool PrixNet { get; set; }
            public ParametresImportation(int idCat, string cat)
            {
                IdCategorie = idCat;
                Categorie = cat;
            }
        }

        public partial class Attestation
        {
            public int IdAttestation { get; set; }
            public int IdFournisseur { get; }
            public DateTime DateRecu { get; set; }
            public DateTime DateEcheance { get; set; }
            /// <summary>
            /// Nullable, unlike the other dates, so an attestation can exist without a validation
            /// date.
            /// </summary>
            public DateTime? DateValidation { get; set; }
            public String Note { get; set; }
            public Attestation.Statut StatutAttestation { get; set; }

            public string PieceJointe { get; set; }
            public int IdUsagerRappel { get; set; }
            public bool RappelTraiter { get; set; }
            /// <summary>
            /// Not nullable, unlike Note.DateRappel, so an unset reminder here reads as
            /// DateTime.MinValue rather than null.
            /// </summary>
            public DateTime DateRappel { get; set; }
            public byte[] FichierPieceJointe { get; set; }

            /// <summary>
            /// Display fields that the constructor below does not set.
            /// </summary>
            public string Fournisseur;

            public string DetailsRappel;
            public int Retard;
            public string RefTransac;

            /// <summary>
            /// Sets only the two ids. Every other property keeps its default until assigned: dates
            /// are DateTime.MinValue, strings and the file are null, and flags are false.
            /// </summary>
            public Attestation(int idAttestation, int idFourn)
            {
                IdAttestation = idAttestation;
                IdFournisseur = idFourn;
            }
        }


    }
}
