/*
 * Stores a client grouping, its branches and its branches' delivery zones in MySQL, and copies the
 * grouping's handle into a second database on another server. Most write methods first turn blank
 * strings or zero amounts into null, then take a command from a new Connexion(true), bind typed
 * parameters, open the connection, run one statement, close it and clear the parameters. Insert2
 * is the exception: it runs on a command the caller supplies and leaves the connection to the
 * caller. SyncOnlineInventoryDatabase first looks up a schema on the server at Util.IPMobile and
 * then inserts or updates one merchant row there. Responsable and CommandeECommerce only hold
 * data.
 */
using MySqlConnector;


using System;

namespace RENSATIX.Comptabilite
{
  public partial class Client
  {
    public partial class Regroupement
    {
      /// <summary>
      /// Writes one row to client_s_regroupement keyed by IdClient; the same normalization and
      /// column order are used by Update below.
      /// </summary>
      public void Insert()
      {
        // A blank or whitespace handle becomes null so the column stores NULL instead of an empty
        // string; the property on this object is changed too, and callers see that after the call.
        if (string.IsNullOrWhiteSpace(UrlHandle))
          UrlHandle = null;

        if (string.IsNullOrWhiteSpace(NomSurShopify))
          NomSurShopify = null;

        // The command comes from Connexion's MySqlCommande and its connection is opened explicitly
        // below, so the using block is what releases it if a statement throws.
        using (Connexion c = new Connexion(true))
        {
          MySqlCommand cmd = c.MySqlCommande;
          cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdClient;
          // The enum is stored as its int value, so renumbering TypeDeDetaillant members changes
          // how existing rows read back.
          cmd.Parameters.Add("@type", MySqlDbType.Int32).Value = (int)TypeDeDetaillant;
          cmd.Parameters.Add("@numeroacomba", MySqlDbType.VarChar).Value = NumeroAcomba;
          cmd.Parameters.Add("@urlHandle", MySqlDbType.VarChar).Value = UrlHandle;
          cmd.Parameters.Add("@nomSurShopify", MySqlDbType.VarChar).Value = NomSurShopify;
          // There is no column list: the five values fill the table's columns by position, so
          // their order here must match the table.
          cmd.CommandText = "insert into client_s_regroupement values(@id, @type,@numeroacomba,@urlHandle,@nomSurShopify);";
          cmd.Connection.Open();
          cmd.ExecuteNonQuery();
          cmd.Connection.Close();
          // Clearing leaves the Connexion's command with an empty parameter collection once the
          // insert has succeeded.
          cmd.Parameters.Clear();
        }
      }

      /// <summary>
      /// Matches on idclient alone; if no row has that id, zero rows change and no error is raised.
      /// </summary>
      public void Update()
      {
        if (string.IsNullOrWhiteSpace(UrlHandle))
          UrlHandle = null;

        if (string.IsNullOrWhiteSpace(NomSurShopify))
          NomSurShopify = null;

        using (Connexion c = new Connexion(true))
        {
          MySqlCommand cmd = c.MySqlCommande;
          cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdClient;
          // The parameter names differ from Insert's (@typeclient, @numero), but they bind the
          // same properties.
          cmd.Parameters.Add("@typeclient", MySqlDbType.Int32).Value = (int)TypeDeDetaillant;
          cmd.Parameters.Add("@numero", MySqlDbType.VarChar).Value = NumeroAcomba;
          cmd.Parameters.Add("@urlHandle", MySqlDbType.VarChar).Value = UrlHandle;
          cmd.Parameters.Add("@nomSurShopify", MySqlDbType.VarChar).Value = NomSurShopify;
          // All four non-key columns are overwritten, so a blank handle or name clears the stored
          // value to NULL.
          cmd.CommandText = "update  client_s_regroupement set type_client = @typeclient, numero_acomba = @numero, url_handle = @urlHandle, nom_sur_shopify = @nomSurShopify where idclient = @id;";
          cmd.Connection.Open();
          cmd.ExecuteNonQuery();
          cmd.Connection.Close();
          cmd.Parameters.Clear();
        }
      }

      /// <summary>
      /// Works in two phases: it finds the online-inventory schema name, then inserts or updates
      /// the merchant row keyed by IdClient with the current UrlHandle.
      /// </summary>
      public void SyncOnlineInventoryDatabase()
      {
        // This stays empty when no schema matches, and that ends the method early below.
        string nameDatabaseOnlineInventory = string.Empty;
        // No Database is named here because the query reads information_schema; with Pooling=false
        // each connection is a new physical connection.
        using (MySqlConnection con = new MySqlConnection("Server=" + Util.IPMobile + ";Port=3306;Uid=" + Util.MysqlUser + ";Pwd=" + Util.MysqlAuthentication + ";AllowUserVariables=true;ConvertZeroDatetime=True;Pooling=false;"))
        {
          MySqlCommand cmd = new MySqlCommand();
          cmd.Connection = con;
          cmd.Connection.Open();
          // The pattern has % on both sides, so it matches any schema name that contains the text;
          // with no ORDER BY, the server decides which match comes first.
          cmd.CommandText = "select * from information_schema.schemata where schema_name like '%online_inventory%';";
          MySqlDataReader rdr = cmd.ExecuteReader();

          if (rdr.Read())
            nameDatabaseOnlineInventory = rdr.GetString(1);

          cmd.Connection.Close();
        }

        // When no schema matches, nothing is written and the caller gets no signal.
        if (string.IsNullOrWhiteSpace(nameDatabaseOnlineInventory))
          return;

        // The discovered schema becomes the default database, so the unqualified table name
        // merchant resolves inside it.
        using (MySqlConnection con = new MySqlConnection("Server=" + Util.IPMobile + ";Port=3306;Database=" + nameDatabaseOnlineInventory + ";Uid=" + Util.MysqlUser + ";Pwd=" + Util.MysqlAuthentication + ";AllowUserVariables=true;ConvertZeroDatetime=True;Pooling=false;"))
        {
          MySqlCommand cmd = new MySqlCommand();
          cmd.Connection = con;
          cmd.Connection.Open();
          cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdClient;
          // UrlHandle is sent as it stands; blanks are not turned into null here unless Insert or
          // Update already ran on this object.
          cmd.Parameters.Add("@handle", MySqlDbType.VarChar).Value = UrlHandle;
          cmd.CommandText = @"select * from merchant where merchant_id = @id;";
          MySqlDataReader rdr = cmd.ExecuteReader();

          // HasRows picks the statement: if merchant_id already exists, only handle is updated;
          // otherwise a row is inserted with 0 as its third value.
          if (rdr.HasRows)
            cmd.CommandText = "update merchant set handle = @handle where merchant_id = @id;";
          else
            cmd.CommandText = "insert into merchant values(@id,@handle,0);";

          // The reader must be disposed before ExecuteNonQuery, because a MySqlConnector
          // connection allows only one open reader at a time.
          rdr.Dispose();
          // This runs whichever statement was chosen above and reuses the @id and @handle
          // parameters already bound.
          cmd.ExecuteNonQuery();
          cmd.Connection.Close();
          cmd.Parameters.Clear();
        }
      }

      /// <summary>
      /// A branch of a grouping, identified by the pair IdSuccursale and IdClient; both are set
      /// only in the constructor.
      /// </summary>
      public class Succursale
      {
        public int IdSuccursale { get; }
        public int IdClient { get; }
        public string Nom { get; set; }
        public string Adresse { get; set; }
        public string Ville { get; set; }
        public string Pays { get; set; }
        public string Province { get; set; }
        public string CodePostal { get; set; }
        public string Telephone { get; set; }
        public bool DesactiverCueillette { get; set; }
        public bool DesactiverLivraison { get; set; }
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
        /// <summary>
        /// Insert and Insert2 write this value, but update ignores it and increments the stored
        /// column instead.
        /// </summary>
        public int Version { get; set; }
        public string NomSurShopify { get; set; }
        public bool UtiliseRensatix { get; set; }


        public Succursale(int idSucc, int idClient)
        {
          IdSuccursale = idSucc;
          IdClient = idClient;
        }

        /// <summary>
        /// Adds a branch with its own connection. Like Insert2, the 15th column is written as NULL
        /// and the 16th as false. The statement only succeeds if the table's column count
        /// matches this list.
        /// </summary>
        public void Insert()
        {
          // A coordinate of exactly 0 counts as unset and is stored as NULL: Latitude 0.0 becomes
          // null, while 0.0001 is kept. The property itself is changed.
          if (Latitude == 0)
            Latitude = null;
          if (Longitude == 0)
            Longitude = null;

          using (Connexion c = new Connexion(true))
          {
            MySqlCommand cmd = c.MySqlCommande;
            cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
            cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
            cmd.Parameters.Add("@nom", MySqlDbType.VarChar).Value = Nom;
            cmd.Parameters.Add("@adr", MySqlDbType.VarChar).Value = Adresse;
            cmd.Parameters.Add("@ville", MySqlDbType.VarChar).Value = Ville;
            cmd.Parameters.Add("@pays", MySqlDbType.VarChar).Value = Pays;
            cmd.Parameters.Add("@prov", MySqlDbType.VarChar).Value = Province;
            cmd.Parameters.Add("@codePostal", MySqlDbType.VarChar).Value = CodePostal;
            cmd.Parameters.Add("@tel", MySqlDbType.VarChar).Value = Telephone;
            // Convert.ToInt16 turns true into 1 and false into 0 for the flag columns.
            cmd.Parameters.Add("@cuei", MySqlDbType.Int16).Value = Convert.ToInt16(DesactiverCueillette);
            cmd.Parameters.Add("@liv", MySqlDbType.Int16).Value = Convert.ToInt16(DesactiverLivraison);
            cmd.Parameters.Add("@lat", MySqlDbType.Decimal).Value = Latitude;
            cmd.Parameters.Add("@long", MySqlDbType.Decimal).Value = Longitude;
            cmd.Parameters.Add("@version", MySqlDbType.Int32).Value = Version;
            // The last two values are literals, so the NomSurShopify and UtiliseRensatix
            // properties are never written by this method.
            cmd.CommandText = "insert into client_s_regroupement_succursale values(@idSucc,@idClient,@nom,@adr,@ville,@pays,@prov,@codePostal,@tel,@cuei,@liv,@lat,@long,@version,null,false);";
            cmd.Connection.Open();
            cmd.ExecuteNonQuery();
            cmd.Connection.Close();
            cmd.Parameters.Clear();
          }
        }

        /// <summary>
        /// Inserts the same row as Insert, but it neither opens nor closes a connection, so the
        /// caller's command must already have an open connection. If ExecuteNonQuery throws, the
        /// Clear call is skipped and the parameters stay on the caller's command.
        /// </summary>
        public void Insert2(MySqlCommand commande)
        {
          if (Latitude == 0)
            Latitude = null;
          if (Longitude == 0)
            Longitude = null;

          commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
          commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
          commande.Parameters.Add("@nom", MySqlDbType.VarChar).Value = Nom;
          commande.Parameters.Add("@adr", MySqlDbType.VarChar).Value = Adresse;
          commande.Parameters.Add("@ville", MySqlDbType.VarChar).Value = Ville;
          commande.Parameters.Add("@pays", MySqlDbType.VarChar).Value = Pays;
          commande.Parameters.Add("@prov", MySqlDbType.VarChar).Value = Province;
          commande.Parameters.Add("@codePostal", MySqlDbType.VarChar).Value = CodePostal;
          commande.Parameters.Add("@tel", MySqlDbType.VarChar).Value = Telephone;
          commande.Parameters.Add("@cuei", MySqlDbType.Int16).Value = Convert.ToInt16(DesactiverCueillette);
          commande.Parameters.Add("@liv", MySqlDbType.Int16).Value = Convert.ToInt16(DesactiverLivraison);
          commande.Parameters.Add("@lat", MySqlDbType.Decimal).Value = Latitude;
          commande.Parameters.Add("@long", MySqlDbType.Decimal).Value = Longitude;
          commande.Parameters.Add("@version", MySqlDbType.Int32).Value = Version;
          commande.CommandText = "insert into client_s_regroupement_succursale values(@idSucc,@idClient,@nom,@adr,@ville,@pays,@prov,@codePostal,@tel,@cuei,@liv,@lat,@long,@version,null,false);";
          commande.ExecuteNonQuery();
          commande.Parameters.Clear();
        }

        /// <summary>
        /// Matches on both keys and rewrites every descriptive column; NomSurShopify and
        /// UtiliseRensatix are not touched.
        /// </summary>
        public void update()
        {
          if (Latitude == 0)
            Latitude = null;
          if (Longitude == 0)
            Longitude = null;

          using (Connexion c = new Connexion(true))
          {
            MySqlCommand cmd = c.MySqlCommande;
            cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
            cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
            cmd.Parameters.Add("@nom", MySqlDbType.VarChar).Value = Nom;
            cmd.Parameters.Add("@adr", MySqlDbType.VarChar).Value = Adresse;
            cmd.Parameters.Add("@ville", MySqlDbType.VarChar).Value = Ville;
            cmd.Parameters.Add("@pays", MySqlDbType.VarChar).Value = Pays;
            cmd.Parameters.Add("@prov", MySqlDbType.VarChar).Value = Province;
            cmd.Parameters.Add("@codePostal", MySqlDbType.VarChar).Value = CodePostal;
            cmd.Parameters.Add("@tel", MySqlDbType.VarChar).Value = Telephone;
            cmd.Parameters.Add("@cuei", MySqlDbType.Int16).Value = Convert.ToInt16(DesactiverCueillette);
            cmd.Parameters.Add("@liv", MySqlDbType.Int16).Value = Convert.ToInt16(DesactiverLivraison);
            cmd.Parameters.Add("@lat", MySqlDbType.Decimal).Value = Latitude;
            cmd.Parameters.Add("@long", MySqlDbType.Decimal).Value = Longitude;
            // The version is raised in SQL and the Version property is neither sent nor refreshed.
            // For example, the row goes from 3 to 4 while the object still holds 3.
            cmd.CommandText = "update client_s_regroupement_succursale set nom = @nom, adresse = @adr, ville = @ville, pays = @pays, province = @prov, code_postal = @codePostal, telephone = @tel, desactiver_cueillette = @cuei, desactiver_livraison = @liv, latitude = @lat, longitude = @long, version = version + 1 where idsuccursale = @idSucc and idclient = @idClient;";
            cmd.Connection.Open();
            cmd.ExecuteNonQuery();
            cmd.Connection.Close();
            cmd.Parameters.Clear();
          }
        }

        /// <summary>
        /// Returns true when at least one row has this branch and client pair.
        /// </summary>
        public Boolean Exist()
        {
          using (Connexion c = new Connexion(true))
          {
            MySqlCommand cmd = c.MySqlCommande;
            cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
            cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
            cmd.CommandText = "select idsuccursale from client_s_regroupement_succursale where idsuccursale = @idSucc and idclient = @idClient;";
            cmd.Connection.Open();
            MySqlDataReader rdr = cmd.ExecuteReader();
            // HasRows is read before the connection closes, because closing the connection also
            // ends the reader.
            Boolean exist = rdr.HasRows;
            cmd.Connection.Close();
            cmd.Parameters.Clear();
            return exist;
          }
        }

        /// <summary>
        /// A delivery zone under one branch, keyed by zone, branch and client ids, with up to three
        /// tiers of minimum price and delivery fee.
        /// </summary>
        public class ZoneLivraison
        {
          public int RayonDe;
          public int IdZoneLivraison { get; set; }
          public int IdSuccursale { get; }
          public int IdClient { get; }
          public string Nom { get; set; }
          public int Rayon { get; set; }
          public decimal? PrixMinimum { get; set; }
          public decimal? FraisLivraison { get; set; }
          public decimal? PrixMinimum02 { get; set; }
          public decimal? FraisLivraison02 { get; set; }
          public decimal? PrixMinimum03 { get; set; }
          public decimal? FraisLivraison03 { get; set; }
          public string InformationSupplementaire { get; set; }
          public int Version { get; set; }


          public ZoneLivraison(int idZoneLiv, int idSucc, int idClient)
          {
            IdZoneLivraison = idZoneLiv;
            IdSuccursale = idSucc;
            IdClient = idClient;
          }

          public void Insert()
          {
            // Each amount is handled on its own: an amount of 0 is stored as NULL and any other
            // amount is kept. For example, PrixMinimum 0 with FraisLivraison 5.00 writes NULL and
            // 5.00.
            if (PrixMinimum == 0)
              PrixMinimum = null;
            if (FraisLivraison == 0)
              FraisLivraison = null;

            if (PrixMinimum02 == 0)
              PrixMinimum02 = null;
            if (FraisLivraison02 == 0)
              FraisLivraison02 = null;

            if (PrixMinimum03 == 0)
              PrixMinimum03 = null;
            if (FraisLivraison03 == 0)
              FraisLivraison03 = null;

            // A blank extra-information text is stored as NULL, and the property is set to null on
            // this object.
            if (string.IsNullOrWhiteSpace(InformationSupplementaire))
              InformationSupplementaire = null;

            using (Connexion c = new Connexion(true))
            {
              MySqlCommand cmd = c.MySqlCommande;
              cmd.Parameters.Add("@idZone", MySqlDbType.Int32).Value = IdZoneLivraison;
              cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
              cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
              cmd.Parameters.Add("@nom", MySqlDbType.VarChar).Value = Nom;
              cmd.Parameters.Add("@rayon", MySqlDbType.Int32).Value = Rayon;
              cmd.Parameters.Add("@prixMin", MySqlDbType.Decimal).Value = PrixMinimum;
              cmd.Parameters.Add("@fraisLiv", MySqlDbType.Decimal).Value = FraisLivraison;
              cmd.Parameters.Add("@prixMin02", MySqlDbType.Decimal).Value = PrixMinimum02;
              cmd.Parameters.Add("@fraisLiv02", MySqlDbType.Decimal).Value = FraisLivraison02;
              cmd.Parameters.Add("@prixMin03", MySqlDbType.Decimal).Value = PrixMinimum03;
              cmd.Parameters.Add("@fraisLiv03", MySqlDbType.Decimal).Value = FraisLivraison03;
              cmd.Parameters.Add("@info", MySqlDbType.VarChar).Value = InformationSupplementaire;
              cmd.Parameters.Add("@version", MySqlDbType.Int32).Value = Version;
              // The values are positional: @info and @version come before the 02 and 03 tiers, so
              // this order follows the table's columns, not the order of the properties.
              cmd.CommandText = "insert into client_s_regroupement_zone_livraison values(@idZone, @idSucc,@idClient,@nom,@rayon,@prixMin,@fraisLiv,@info,@version,@prixMin02,@fraisLiv02,@prixMin03,@fraisLiv03);";
              cmd.Connection.Open();
              cmd.ExecuteNonQuery();
              cmd.Connection.Close();
              cmd.Parameters.Clear();
            }
          }

          /// <summary>
          /// Matches all three keys and writes Version exactly as given, unlike Succursale.update,
          /// which increments the version in SQL.
          /// </summary>
          public void Update()
          {
            if (PrixMinimum == 0)
              PrixMinimum = null;
            if (FraisLivraison == 0)
              FraisLivraison = null;

            if (PrixMinimum02 == 0)
              PrixMinimum02 = null;
            if (FraisLivraison02 == 0)
              FraisLivraison02 = null;

            if (PrixMinimum03 == 0)
              PrixMinimum03 = null;
            if (FraisLivraison03 == 0)
              FraisLivraison03 = null;

            if (string.IsNullOrWhiteSpace(InformationSupplementaire))
              InformationSupplementaire = null;

            using (Connexion c = new Connexion(true))
            {
              MySqlCommand cmd = c.MySqlCommande;
              cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdZoneLivraison;
              cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = IdSuccursale;
              cmd.Parameters.Add("@idClient", MySqlDbType.Int32).Value = IdClient;
              cmd.Parameters.Add("@nom", MySqlDbType.VarChar).Value = Nom;
              cmd.Parameters.Add("@rayon", MySqlDbType.Int32).Value = Rayon;
              cmd.Parameters.Add("@prixMin", MySqlDbType.Decimal).Value = PrixMinimum;
              cmd.Parameters.Add("@fraisLiv", MySqlDbType.Decimal).Value = FraisLivraison;
              cmd.Parameters.Add("@prixMin02", MySqlDbType.Decimal).Value = PrixMinimum02;
              cmd.Parameters.Add("@fraisLiv02", MySqlDbType.Decimal).Value = FraisLivraison02;
              cmd.Parameters.Add("@prixMin03", MySqlDbType.Decimal).Value = PrixMinimum03;
              cmd.Parameters.Add("@fraisLiv03", MySqlDbType.Decimal).Value = FraisLivraison03;
              cmd.Parameters.Add("@info", MySqlDbType.VarChar).Value = InformationSupplementaire;
              cmd.Parameters.Add("@version", MySqlDbType.Int32).Value = Version;
              // All ten non-key columns are overwritten, so any tier amount of 0 clears that
              // column to NULL.
              cmd.CommandText = "update client_s_regroupement_zone_livraison set nom = @nom, rayon = @rayon, prix_minimum = @prixMin, frais_livraison = @fraisLiv, information_supplementaire = @info, version = @version, prix_minimum_02 = @prixMin02, frais_livraison_02 = @fraisLiv02, prix_minimum_03 = @prixMin03, frais_livraison_03 = @fraisLiv03 where idzone_livraison = @id and idsuccursale = @idSucc and idclient = @idClient;";
              cmd.Connection.Open();
              cmd.ExecuteNonQuery();
              cmd.Connection.Close();
              cmd.Parameters.Clear();
            }
          }

          /// <summary>
          /// The delete matches idzone_livraison only, so IdSuccursale and IdClient play no part in
          /// choosing the row.
          /// </summary>
          public void Delete()
          {
            using (Connexion c = new Connexion(true))
            {
              MySqlCommand cmd = c.MySqlCommande;
              cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdZoneLivraison;
              cmd.CommandText = "delete from client_s_regroupement_zone_livraison where idzone_livraison = @id;";
              cmd.Connection.Open();
              cmd.ExecuteNonQuery();
              cmd.Connection.Close();
              cmd.Parameters.Clear();
            }
          }

        }
      }

      /// <summary>
      /// Plain data about a person attached to a grouping; this file reads and writes none of it.
      /// </summary>
      public class Responsable
      {
        public int IdClient { get; set; }
        public int IdUsager { get; set; }
        public string Nom { get; set; }
        public string Courriel { get; set; }
        public bool Actif { get; set; }
        /// <summary>
        /// Inside this class, Type means the nested enum and not System.Type. Since commandeEnLigne
        /// is its only member and has value 0, a new instance defaults to it.
        /// </summary>
        public Type TypeDeResponsable { get; set; }
        public enum Type
        {
          commandeEnLigne
        }
      }

      public partial class CommandeECommerce
      {
        /// <summary>
        /// The external order id is held as a long, while IdMarchand is an int.
        /// </summary>
        public long ShopifyId { get; set; }
        public int IdMarchand { get; set; }
        public bool MarchandNotifie { get; set; }
        public bool BonVenteGenere { get; set; }
        /// <summary>
        /// Null means no delivery date is set.
        /// </summary>
        public DateTime? DateLivraison { get; set; }
      }
    }
  }
}
