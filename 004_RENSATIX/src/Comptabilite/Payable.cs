/*
 * Stores a supplier payable setup in the payable table: a description and a currency id tied to
 * several account ids and a default tax group, plus its links to payment methods. Each database
 * method builds its own Connexion, takes the command it exposes, binds parameters by name, opens
 * the connection, runs one statement text and closes it again, so an instance holds no connection
 * between calls. Insert numbers the row itself from the table's current highest numero and then
 * stores the generated key in IdPayable. Update, Delete and EstUtilise then use IdPayable as their
 * key. The nested ModePaiement class handles payable_mode_paiement rows the same way.
 */
using MySqlConnector;
using System;
using System.Linq;
using RENSATIX.Entites;

namespace RENSATIX.Comptabilite
{
    public class Payable
    {
        /// <summary>
        /// Database key. Insert and InsertMigration set it from LastInsertedId, and Update, Delete
        /// and EstUtilise filter on it, so it must hold a stored row's id before those calls.
        /// </summary>
        public int IdPayable { get; set; }
        /// <summary>
        /// Insert overwrites this with the highest stored numero plus one, while InsertMigration
        /// writes it exactly as it is on the object.
        /// </summary>
        public int Numero { get; set; }
        /// <summary>
        /// Description, IdCompteAPayer and IdDevise are get-only, so only the constructor sets
        /// them. Update's SET list leaves them out, so they are written only when the row is
        /// inserted.
        /// </summary>
        public string Description { get; }
        public int IdCompteAPayer { get; }
        public int IdCompteEscompte { get; set; }
        public int IdCompteTransport { get; set; }
        public int IdCompteEscomptePose { get; set; }
        public int IdDevise { get; }
        public int IdGroupeTaxeDefaut { get; set; }
        public bool Actif { get; set; }
        /// <summary>
        /// The constructor does not set IdChequeFournisseurDefaut, IdCompteFraisRetour or
        /// IdCompteConversion. They stay 0 or null unless assigned before Insert.
        /// </summary>
        public int IdChequeFournisseurDefaut { get; set; }
        public int IdCompteFraisRetour { get; set; }
        /// <summary>
        /// Insert and Update both turn a 0 here into null before binding it, so 0 and no value are
        /// written the same way.
        /// </summary>
        public int? IdCompteConversion { get; set; }

        /// <summary>
        /// The text a combo box shows for this payable, which is only Description.
        /// </summary>
        public string ComboBoxDisplayMember => $"{Description}";

        public Payable(int idPayable, int num, string descrip, int idCompteAPayer, int idCompteEscompte, int idCompteTransport, int idCompteEscPose, int idDevise, int idGroupeTaxeDefaut, bool actif)
        {
            this.IdPayable = idPayable;
            this.Numero = num;
            this.Description = descrip;
            this.IdCompteAPayer = idCompteAPayer;
            this.IdCompteEscompte = idCompteEscompte;
            this.IdCompteTransport = idCompteTransport;
            this.IdCompteEscomptePose = idCompteEscPose;
            this.IdDevise = idDevise;
            this.IdGroupeTaxeDefaut = idGroupeTaxeDefaut;
            this.Actif = actif;
        }

        /// <summary>
        /// The VALUES list is positional, so the parameter order in the insert text must follow the
        /// table's column order.
        /// </summary>
        public void Insert()
        {
            // 0 is treated as no conversion account, matching the same step in Update.
            if (this.IdCompteConversion == 0) this.IdCompteConversion = null;

            using (Connexion c = new Connexion(true))
            {
                MySqlCommand command = c.MySqlCommande;

                // Descending order with limit 1 returns only the largest numero, for example 41
                // when rows numbered 1 to 41 exist.
                command.CommandText = "select numero from payable order by numero desc limit 1;";
                command.Connection.Open();

                // Reads the highest numero once; any exception is passed on to the caller.
                MySqlDataReader reader = command.ExecuteReader();

                // On an empty table Read returns false, so Numero keeps whatever value the object
                // already had before the increment below.
                if (reader.Read()) this.Numero = reader.GetInt32(0);
                reader.Dispose(); // obligatoire pour connexion distance

                // With a highest stored numero of 41, the new row gets 42.
                this.Numero += 1;

                // Parameters are bound only after the reader is disposed, and the same command
                // object is reused with the insert text.
                command.Parameters.Add("@num", MySqlDbType.Int32).Value = this.Numero;
                command.Parameters.Add("@descrip", MySqlDbType.String).Value = this.Description;
                command.Parameters.Add("@idCompteAPayer", MySqlDbType.Int32).Value = this.IdCompteAPayer;
                command.Parameters.Add("@IdCompteEsc", MySqlDbType.Int32).Value = this.IdCompteEscompte;
                command.Parameters.Add("@idCompteTransport", MySqlDbType.Int32).Value = this.IdCompteTransport;
                command.Parameters.Add("@idCompteEscPose", MySqlDbType.Int32).Value = this.IdCompteEscomptePose;
                command.Parameters.Add("@IdDevise", MySqlDbType.Int32).Value = this.IdDevise;
                command.Parameters.Add("@idGrTxDefaut", MySqlDbType.Int32).Value = this.IdGroupeTaxeDefaut;
                command.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(this.Actif);
                command.Parameters.Add("@idChequeFournisseur", MySqlDbType.Int32).Value = this.IdChequeFournisseurDefaut;
                command.Parameters.Add("@idCompteFraisRetour", MySqlDbType.Int32).Value = this.IdCompteFraisRetour;
                command.Parameters.Add("@idCompteConversion", MySqlDbType.Int32).Value = this.IdCompteConversion;

                // The first column receives null, and LastInsertedId below reads back the key the
                // server generated for the row.
                command.CommandText = "insert into payable values(null, @num, @descrip, @idCompteAPayer, @IdCompteEsc, @idCompteTransport, @idCompteEscPose, @IdDevise, @idGrTxDefaut, @actif, @idChequeFournisseur, @idCompteFraisRetour, @idCompteConversion);";
                command.ExecuteNonQuery();

                // LastInsertedId is a long, and Convert.ToInt32 narrows it to the int key.
                this.IdPayable = Convert.ToInt32(command.LastInsertedId);

                command.Connection.Close();
                command.Parameters.Clear();
            }
        }

        /// <summary>
        /// Writes the Numero already on the object instead of computing one. Where Insert binds
        /// IdCompteEscomptePose, IdChequeFournisseurDefaut and IdCompteFraisRetour it writes a
        /// fixed 0, and where Insert binds IdCompteConversion it writes null.
        /// </summary>
        public void InsertMigration()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand command = c.MySqlCommande;

                command.Parameters.Add("@num", MySqlDbType.Int32).Value = this.Numero;
                command.Parameters.Add("@descrip", MySqlDbType.String).Value = this.Description;
                command.Parameters.Add("@idCompteAPayer", MySqlDbType.Int32).Value = this.IdCompteAPayer;
                command.Parameters.Add("@IdCompteEsc", MySqlDbType.Int32).Value = this.IdCompteEscompte;
                command.Parameters.Add("@idCompteTransport", MySqlDbType.Int32).Value = this.IdCompteTransport;
                command.Parameters.Add("@IdDevise", MySqlDbType.Int32).Value = this.IdDevise;
                command.Parameters.Add("@idGrTxDefaut", MySqlDbType.Int32).Value = this.IdGroupeTaxeDefaut;
                command.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(this.Actif);

                command.CommandText = "insert into payable values(null, @num, @descrip, @idCompteAPayer, @IdCompteEsc, @idCompteTransport, 0, @IdDevise, @idGrTxDefaut, @actif, 0, 0,null);";
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();

                // The key is read after the connection closes, because LastInsertedId keeps the
                // value from the insert that just ran.
                IdPayable = Convert.ToInt32(command.LastInsertedId);
            }
        }

        /// <summary>
        /// Rewrites only Actif, IdGroupeTaxeDefaut, IdChequeFournisseurDefaut, IdCompteFraisRetour,
        /// IdCompteEscompte, IdCompteTransport, IdCompteEscomptePose and IdCompteConversion on the
        /// row keyed by IdPayable. Numero and the three get-only fields stay as stored.
        /// </summary>
        public void Update()
        {
            if (this.IdCompteConversion == 0) this.IdCompteConversion = null;

            using (Connexion c = new Connexion(true))
            {
                MySqlCommand command = c.MySqlCommande;
                command.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdPayable;
                command.Parameters.Add("@idGrTxDefaut", MySqlDbType.Int32).Value = this.IdGroupeTaxeDefaut;
                // The bool is sent as 0 or 1 through Convert.ToInt16, the same way Insert writes
                // it.
                command.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(this.Actif);
                command.Parameters.Add("@idChequeFournisseur", MySqlDbType.Int32).Value = this.IdChequeFournisseurDefaut;
                command.Parameters.Add("@idCompteFraisRetour", MySqlDbType.Int32).Value = this.IdCompteFraisRetour;
                command.Parameters.Add("@IdCompteEsc", MySqlDbType.Int32).Value = this.IdCompteEscompte;
                command.Parameters.Add("@idCompteTransport", MySqlDbType.Int32).Value = this.IdCompteTransport;
                command.Parameters.Add("@idCompteEscPose", MySqlDbType.Int32).Value = this.IdCompteEscomptePose;
                command.Parameters.Add("@idCompteConversion", MySqlDbType.Int32).Value = this.IdCompteConversion;

                command.CommandText = "update payable set actif = @actif, idgroupe_taxe_defaut = @idGrTxDefaut, idcheque_fournisseur_defaut = @idChequeFournisseur," +
                    " idcompte_frais_retour = @idCompteFraisRetour, idcompte_escompte = @IdCompteEsc, idcompte_transport = @idCompteTransport, idcompte_escompte_pose = @idCompteEscPose, idcompte_conversion = @idCompteConversion where idpayable = @id;";
                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }

        public void Delete()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand command = c.MySqlCommande;
                command.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdPayable;

                command.CommandText = "delete from payable where idpayable = @id;" +
                                      "delete from payable_mode_paiement where idpayable = @id;";

                command.Connection.Open();
                command.ExecuteNonQuery();
                command.Connection.Close();
                command.Parameters.Clear();
            }
        }

        /// <summary>
        /// Returns true when the key appears in fournisseur_s, fournisseur_s_facture,
        /// fournisseur_s_paiement or as idpayable_defaut in parametre_comptabilite. In MySQL the
        /// trailing limit 1 applies to the whole union, so at most one row comes back.
        /// </summary>
        public bool EstUtilise()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand command = c.MySqlCommande;
                command.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdPayable;

                command.CommandText = "select idfournisseur from fournisseur_s where idpayable = @id " +
                                      "union all select idfacture from fournisseur_s_facture where idpayable = @id " +
                                      "union all select idpayable from fournisseur_s_paiement where idpayable = @id " +
                                      "union all select idpayable_defaut from parametre_comptabilite where idpayable_defaut = @id limit 1;";

                command.Connection.Open();
                MySqlDataReader reader = command.ExecuteReader();
                // Only the presence of a row is checked; no row is actually read.
                bool hasRows = reader.HasRows;
                command.Connection.Close();
                command.Parameters.Clear();
                return hasRows;
            }
        }

        /// <summary>
        /// Computes the highest numero plus one without changing the object. On an empty table it
        /// returns 1, which is 0 + 1.
        /// </summary>
        private int GetNextNumber()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand command = c.MySqlCommande;

                command.CommandText = "select numero from payable order by numero desc limit 1;";
                command.Connection.Open();
                MySqlDataReader reader = command.ExecuteReader();
                int numero = 0;
                if (reader.Read()) numero = reader.GetInt32(0);
                command.Connection.Close();

                numero++;

                return numero;
            }
        }



        /// <summary>
        /// A row in payable_mode_paiement that joins a payable, a payment method and an account id
        /// (IdCompteGL) with an activity flag. Delete, Desactiver and Reactiver identify the row by
        /// the payable id and the payment method id together.
        /// </summary>
        public class ModePaiement
        {
            public int IdPayable { get; }
            public int IdModePaiement { get; }
            public int IdCompteGL { get; }
            /// <summary>
            /// NomModePaiement, NumeroCompte and DescriptionCompte are filled only by the second
            /// constructor and are never written by Insert.
            /// </summary>
            public string NomModePaiement;
            public string NumeroCompte;
            public string DescriptionCompte;
            public bool Actif { get; }
            public bool Selectionner;

            public string ComboBoxDisplayMember => this.NomModePaiement;

            /// <summary>
            /// This overload takes the payable id first, while the other takes the payment method
            /// id first. The ids share a type, so swapped arguments still compile.
            /// </summary>
            public ModePaiement(int idPayable, int idMd, int idCompte, bool actif)
            {
                this.IdPayable = idPayable;
                this.IdModePaiement = idMd;
                this.IdCompteGL = idCompte;
                this.Actif = actif;
            }

            public ModePaiement(int idMp, int idPayable, int idCompteGl, string nomMd, string numCompte, string descripCompte, bool actif)
            {
                this.IdModePaiement = idMp;
                this.IdPayable = idPayable;
                this.IdCompteGL = idCompteGl;
                this.NomModePaiement = nomMd;
                this.NumeroCompte = numCompte;
                this.DescriptionCompte = descripCompte;
                this.Actif = actif;
            }

            /// <summary>
            /// Writes the link with its flag fixed at 1, whatever Actif holds.
            /// </summary>
            public void Insert()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand command = c.MySqlCommande;
                    command.Parameters.Add("@idPay", MySqlDbType.Int32).Value = this.IdPayable;
                    command.Parameters.Add("@idMd", MySqlDbType.Int32).Value = this.IdModePaiement;
                    command.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = this.IdCompteGL;

                    command.CommandText = "insert into payable_mode_paiement values(@idPay, @idMd, @idCompte, 1);";

                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }

            /// <summary>
            /// Removes only the link that matches both ids, so the payable's other payment methods
            /// stay.
            /// </summary>
            public void Delete()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand command = c.MySqlCommande;
                    command.Parameters.Add("@idMP", MySqlDbType.Int32).Value = this.IdModePaiement;
                    command.Parameters.Add("@idPay", MySqlDbType.Int32).Value = this.IdPayable;

                    command.CommandText = "delete from payable_mode_paiement where idpayable = @idPay and idmode_paiement = @idMP;";

                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }

            /// <summary>
            /// Filters on the payment method id alone in fournisseur_s and fournisseur_s_paiement,
            /// so any use of the method counts, whichever payable it came with. The trailing limit
            /// 1 covers the whole union.
            /// </summary>
            public bool EstUtilise()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand command = c.MySqlCommande;
                    command.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdModePaiement;

                    command.CommandText = "select idfournisseur from fournisseur_s where idmode_paiement = @id " +
                                          "union all select idmode_paiement from fournisseur_s_paiement where idmode_paiement = @id limit 1;";

                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    bool hasRows = reader.HasRows;
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return hasRows;
                }
            }


            /// <summary>
            /// Sets the stored flag of this link to 0, and Reactiver sets it back to 1. Neither one
            /// changes Actif on the object.
            /// </summary>
            public void Desactiver()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand command = c.MySqlCommande;
                    command.Parameters.Add("@idPay", MySqlDbType.Int32).Value = this.IdPayable;
                    command.Parameters.Add("@idMP", MySqlDbType.Int32).Value = this.IdModePaiement;

                    command.CommandText = "update payable_mode_paiement set actif = 0 where idpayable = @idPay and idmode_paiement = @idMP;";

                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }

            public void Reactiver()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand command = c.MySqlCommande;
                    command.Parameters.Add("@idPay", MySqlDbType.Int32).Value = this.IdPayable;
                    command.Parameters.Add("@idMP", MySqlDbType.Int32).Value = this.IdModePaiement;

                    command.CommandText = "update payable_mode_paiement set actif = 1 where idpayable = @idPay and idmode_paiement = @idMP;";

                    command.Connection.Open();
                    command.ExecuteNonQuery();
                    command.Connection.Close();
                    command.Parameters.Clear();
                }
            }
        }
    } 
}
