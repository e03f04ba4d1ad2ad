/*
 * Loads the single point-of-sale settings row of parametre_pos, always the one whose idparametre
 * is 1, and creates it if it is missing. One constructor opens its own Connexion, optionally for a
 * given database and address; the other runs on a caller's command whose connection is already
 * open. Both read the seventeen columns by position. When no row exists, they set IdParametre to 1
 * and call the matching Insert overload, which turns empty values into null and writes all
 * seventeen columns back by position. The table's column order, the reader indexes and the
 * insert's value list must therefore stay in step.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class Parametre
    {
        public partial class Pos
        {
            public int IdParametre { get; set; }
            public int IdClientDefaut { get; set; }
            public int LocalisationAjustement { get; set; }
            public GestionStock StockGestion { get; set; }
            public int IdProduitEscompte { get; set; }
            public byte[] ImageInterfaceClient { get; set; }
            public string MimeType { get; set; }

            public byte[] ImageInterfaceClientProduits { get; set; }
            public string MimeTypeProduits { get; set; }
            public bool ControlerChoixLocalisation { get; set; }
            /// <summary>
            /// Null when the column is NULL; Insert also turns 0 into null, so 0 and no value are
            /// written the same way.
            /// </summary>
            public int? IdTypeVenteDefaut { get; set; }

            public int IdProduitEscompteNonTaxable { get; set; }

            /// <summary>
            /// Read from column 12 and left null when blank; the four positions after it come from
            /// columns 13 to 16 and are taken as plain integers as stored.
            /// </summary>
            public string CUPBalanceCodeIdentification { get; set; }
            public int CUPBalanceCodeProduitPositionDebut { get; set; }
            public int CUPBalanceCodeProduitPositionFin { get; set; }
            public int CUPBalancePrixPositionDebut { get; set; }
            public int CUPBalancePrixPositionFin { get; set; }

            /// <summary>
            /// Both parameters are forwarded unchanged to Connexion and to Insert, so a missing row
            /// is created on the same target that was read.
            /// </summary>
            public Pos(string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    var cmd = cnn.MySqlCommande;
                    // The settings table is keyed on a fixed id of 1; no other row is ever read
                    // here.
                    cmd.Parameters.Add("@idParam", MySqlConnector.MySqlDbType.Int32).Value = 1;
                    cmd.CommandText = "SELECT * FROM parametre_pos where idparametre = @idParam;";
                    cmd.Connection.Open();
                    var lecteur = cmd.ExecuteReader();
                    if (lecteur.Read())
                    {
                        // The id column is read as a 16-bit integer and widened to int.
                        IdParametre = lecteur.GetInt16(0);
                        IdClientDefaut = lecteur.GetInt32(1);
                        LocalisationAjustement = lecteur.GetInt32(2);
                        // The stored short is cast to GestionStock without validation, so a value
                        // with no matching member is kept as that number.
                        StockGestion = (GestionStock)lecteur.GetInt16(3);
                        IdProduitEscompte = lecteur.GetInt32(4);
                        // Nullable columns are read only when not NULL; otherwise the property
                        // keeps its default, which is null for arrays and strings.
                        if (!lecteur.IsDBNull(5)) ImageInterfaceClient = (byte[])lecteur.GetValue(5);
                        if (!lecteur.IsDBNull(6)) MimeType = lecteur.GetString(6);
                        if (!lecteur.IsDBNull(7)) ImageInterfaceClientProduits = (byte[])lecteur.GetValue(7);
                        if (!lecteur.IsDBNull(8)) MimeTypeProduits = lecteur.GetString(8);
                        // Columns 9, 11 and 13 to 16 are read without a NULL check, so a NULL
                        // there makes the getter throw.
                        ControlerChoixLocalisation = lecteur.GetBoolean(9);
                        if (!lecteur.IsDBNull(10)) IdTypeVenteDefaut = lecteur.GetInt32(10);
                        IdProduitEscompteNonTaxable = lecteur.GetInt32(11);
                        if (!lecteur.IsDBNull(12)) CUPBalanceCodeIdentification = lecteur.GetString(12);
                        CUPBalanceCodeProduitPositionDebut = lecteur.GetInt32(13);
                        CUPBalanceCodeProduitPositionFin = lecteur.GetInt32(14);
                        CUPBalancePrixPositionDebut = lecteur.GetInt32(15);
                        CUPBalancePrixPositionFin = lecteur.GetInt32(16);
                    }
                    else
                    {
                        // With no row, the object still holds only default values (zero ids,
                        // GestionStock 0, false, nulls), and these are inserted as row 1.
                        IdParametre = 1;
                        // Insert opens a second Connexion of its own, so this insert does not go
                        // through the connection whose reader is still open.
                        Insert(database, address);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// The caller must pass a command whose connection is already open; this constructor
            /// neither opens nor closes it, and it replaces the command's CommandText.
            /// </summary>
            public Pos(MySqlConnector.MySqlCommand commande)
            {

                commande.Parameters.Add("@idParam", MySqlConnector.MySqlDbType.Int32).Value = 1;
                commande.CommandText = "SELECT * FROM parametre_pos where idparametre = @idParam;";
                var lecteur = commande.ExecuteReader();
                // A flag is used instead of an else branch because the insert runs on the same
                // command, and the reader has to be disposed first: a MySQL connection allows only
                // one open reader at a time.
                bool exist = false;
                if (lecteur.Read())
                {
                    exist = true;
                    IdParametre = lecteur.GetInt16(0);
                    IdClientDefaut = lecteur.GetInt32(1);
                    LocalisationAjustement = lecteur.GetInt32(2);
                    StockGestion = (GestionStock)lecteur.GetInt16(3);
                    IdProduitEscompte = lecteur.GetInt32(4);
                    if (!lecteur.IsDBNull(5)) ImageInterfaceClient = (byte[])lecteur.GetValue(5);
                    if (!lecteur.IsDBNull(6)) MimeType = lecteur.GetString(6);
                    if (!lecteur.IsDBNull(7)) ImageInterfaceClientProduits = (byte[])lecteur.GetValue(7);
                    if (!lecteur.IsDBNull(8)) MimeTypeProduits = lecteur.GetString(8);
                    ControlerChoixLocalisation = lecteur.GetBoolean(9);
                    if (!lecteur.IsDBNull(10)) IdTypeVenteDefaut = lecteur.GetInt32(10);
                    IdProduitEscompteNonTaxable = lecteur.GetInt32(11);
                    if (!lecteur.IsDBNull(12)) CUPBalanceCodeIdentification = lecteur.GetString(12);
                    CUPBalanceCodeProduitPositionDebut = lecteur.GetInt32(13);
                    CUPBalanceCodeProduitPositionFin = lecteur.GetInt32(14);
                    CUPBalancePrixPositionDebut = lecteur.GetInt32(15);
                    CUPBalancePrixPositionFin = lecteur.GetInt32(16);
                }
                lecteur.Dispose();
                // Clearing @idParam before Insert matters because Insert adds its own @idParam,
                // and without the clear the command would carry two parameters with that name.
                commande.Parameters.Clear();
                if (!exist)
                {
                    IdParametre = 1;
                    Insert(commande);
                }
            }

            /// <summary>
            /// Rewrites blank values on the object itself before writing, so the caller sees the
            /// changes afterwards. An empty image array becomes null, an IdTypeVenteDefaut of 0
            /// becomes null and a MimeType of "  " becomes null, so each is sent as null instead of
            /// an empty value.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                if (ImageInterfaceClient != null && ImageInterfaceClient.Length == 0) ImageInterfaceClient = null;
                if (IdTypeVenteDefaut == 0) IdTypeVenteDefaut = null;
                if (string.IsNullOrWhiteSpace(MimeType)) MimeType = null;
                if (ImageInterfaceClientProduits != null && ImageInterfaceClientProduits.Length == 0) ImageInterfaceClientProduits = null;
                if (string.IsNullOrWhiteSpace(MimeTypeProduits)) MimeTypeProduits = null;
                if (string.IsNullOrWhiteSpace(CUPBalanceCodeIdentification)) CUPBalanceCodeIdentification = null;

                // Opens its own connection to the given database and address, so this method can
                // be called while another connection is in use.
                using (Connexion cnn = new Connexion(database, address, true))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idParam", MySqlConnector.MySqlDbType.Int16).Value = IdParametre;
                    cmd.Parameters.Add("@idclientdefaut", MySqlConnector.MySqlDbType.Int16).Value = IdClientDefaut;
                    cmd.Parameters.Add("@localisationajustement", MySqlConnector.MySqlDbType.Int16).Value = LocalisationAjustement;
                    // The enum here, and the bool ControlerChoixLocalisation further down, are
                    // handed over as they are with an Int16 type, and the connector sends their
                    // numeric values, such as 1 for true.
                    cmd.Parameters.Add("@gestionstock", MySqlConnector.MySqlDbType.Int16).Value = StockGestion;
                    cmd.Parameters.Add("@idprod_escompte", MySqlConnector.MySqlDbType.Int32).Value = IdProduitEscompte;
                    cmd.Parameters.Add("@imgInterfaceClient", MySqlConnector.MySqlDbType.Blob).Value = ImageInterfaceClient;
                    cmd.Parameters.Add("@mimetype", MySqlConnector.MySqlDbType.VarChar).Value = MimeType;
                    cmd.Parameters.Add("@imgInterfaceClientProduits", MySqlConnector.MySqlDbType.Blob).Value = ImageInterfaceClientProduits;
                    cmd.Parameters.Add("@mimetypeproduits", MySqlConnector.MySqlDbType.VarChar).Value = MimeTypeProduits;
                    cmd.Parameters.Add("@controler_choix_localisation", MySqlConnector.MySqlDbType.Int16).Value = ControlerChoixLocalisation;
                    cmd.Parameters.Add("@type_vente_defaut", MySqlConnector.MySqlDbType.Int32).Value = IdTypeVenteDefaut;
                    cmd.Parameters.Add("@idprod_escompte_nontaxable", MySqlConnector.MySqlDbType.Int32).Value = IdProduitEscompteNonTaxable;
                    cmd.Parameters.Add("@cup_bal_code_identification", MySqlConnector.MySqlDbType.VarChar).Value = CUPBalanceCodeIdentification;
                    cmd.Parameters.Add("@cup_bal_sku_pos_debut", MySqlConnector.MySqlDbType.Int32).Value = CUPBalanceCodeProduitPositionDebut;
                    cmd.Parameters.Add("@cup_bal_sku_pos_fin", MySqlConnector.MySqlDbType.Int32).Value = CUPBalanceCodeProduitPositionFin;
                    cmd.Parameters.Add("@cup_bal_prix_pos_debut", MySqlConnector.MySqlDbType.Int32).Value = CUPBalancePrixPositionDebut;
                    cmd.Parameters.Add("@cup_bal_prix_pos_fin", MySqlConnector.MySqlDbType.Int32).Value = CUPBalancePrixPositionFin;
                    // Values are positional: the seventeen placeholders must follow the table's
                    // column order, the same order the constructors read by index 0 to 16.
                    cmd.CommandText = "insert into parametre_pos values(@idParam,@idclientdefaut,@localisationajustement,@gestionstock,@idprod_escompte,@imgInterfaceClient,@mimetype, @imgInterfaceClientProduits,@mimetypeproduits,@controler_choix_localisation, @type_vente_defaut, @idprod_escompte_nontaxable, @cup_bal_code_identification, @cup_bal_sku_pos_debut, @cup_bal_sku_pos_fin, @cup_bal_prix_pos_debut, @cup_bal_prix_pos_fin);";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    // If ExecuteNonQuery throws, the close and clear lines are skipped; the using
                    // block still disposes the Connexion.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Applies the same blank-to-null rules and writes the same seventeen values as the
            /// other overload, but on the caller's command, whose connection must already be open
            /// and is left open afterwards.
            /// </summary>
            public void Insert(MySqlConnector.MySqlCommand commande)
            {
                if (ImageInterfaceClient != null && ImageInterfaceClient.Length == 0) ImageInterfaceClient = null;
                if (IdTypeVenteDefaut == 0) IdTypeVenteDefaut = null;
                if (string.IsNullOrWhiteSpace(MimeType)) MimeType = null;
                if (ImageInterfaceClientProduits != null && ImageInterfaceClientProduits.Length == 0) ImageInterfaceClientProduits = null;
                if (string.IsNullOrWhiteSpace(MimeTypeProduits)) MimeTypeProduits = null;
                if (string.IsNullOrWhiteSpace(CUPBalanceCodeIdentification)) CUPBalanceCodeIdentification = null;

                commande.Parameters.Add("@idParam", MySqlConnector.MySqlDbType.Int16).Value = IdParametre;
                commande.Parameters.Add("@idclientdefaut", MySqlConnector.MySqlDbType.Int16).Value = IdClientDefaut;
                commande.Parameters.Add("@localisationajustement", MySqlConnector.MySqlDbType.Int16).Value = LocalisationAjustement;
                commande.Parameters.Add("@gestionstock", MySqlConnector.MySqlDbType.Int16).Value = StockGestion;
                commande.Parameters.Add("@idprod_escompte", MySqlConnector.MySqlDbType.Int32).Value = IdProduitEscompte;
                commande.Parameters.Add("@imgInterfaceClient", MySqlConnector.MySqlDbType.Blob).Value = ImageInterfaceClient;
                commande.Parameters.Add("@mimetype", MySqlConnector.MySqlDbType.VarChar).Value = MimeType;
                commande.Parameters.Add("@imgInterfaceClientProduits", MySqlConnector.MySqlDbType.Blob).Value = ImageInterfaceClientProduits;
                commande.Parameters.Add("@mimetypeproduits", MySqlConnector.MySqlDbType.VarChar).Value = MimeTypeProduits;
                commande.Parameters.Add("@controler_choix_localisation", MySqlConnector.MySqlDbType.Int16).Value = ControlerChoixLocalisation;
                commande.Parameters.Add("@type_vente_defaut", MySqlConnector.MySqlDbType.Int32).Value = IdTypeVenteDefaut;
                commande.Parameters.Add("@idprod_escompte_nontaxable", MySqlConnector.MySqlDbType.Int32).Value = IdProduitEscompteNonTaxable;
                commande.Parameters.Add("@cup_bal_code_identification", MySqlConnector.MySqlDbType.VarChar).Value = CUPBalanceCodeIdentification;
                commande.Parameters.Add("@cup_bal_sku_pos_debut", MySqlConnector.MySqlDbType.Int32).Value = CUPBalanceCodeProduitPositionDebut;
                commande.Parameters.Add("@cup_bal_sku_pos_fin", MySqlConnector.MySqlDbType.Int32).Value = CUPBalanceCodeProduitPositionFin;
                commande.Parameters.Add("@cup_bal_prix_pos_debut", MySqlConnector.MySqlDbType.Int32).Value = CUPBalancePrixPositionDebut;
                commande.Parameters.Add("@cup_bal_prix_pos_fin", MySqlConnector.MySqlDbType.Int32).Value = CUPBalancePrixPositionFin;
                commande.CommandText = "insert into parametre_pos values(@idParam,@idclientdefaut,@localisationajustement,@gestionstock,@idprod_escompte,@imgInterfaceClient,@mimetype, @imgInterfaceClientProduits,@mimetypeproduits,@controler_choix_localisation, @type_vente_defaut, @idprod_escompte_nontaxable,@cup_bal_code_identification, @cup_bal_sku_pos_debut, @cup_bal_sku_pos_fin, @cup_bal_prix_pos_debut, @cup_bal_prix_pos_fin);";
                commande.ExecuteNonQuery();
                // Clearing lets the caller keep using the command; if the insert throws, the
                // parameters stay on it.
                commande.Parameters.Clear();
            }
        }
    }
}
