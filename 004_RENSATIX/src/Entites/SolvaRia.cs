/*
 * Applies catalog update files from a grouping's folder in cloud storage to the local MySQL
 * database. SolvaRiaImportationRegroupement loads the lookup lists once and sends each new .bin
 * file to LireEtTraiterFichier. LireEtTraiterFichier downloads the file and deserializes it into
 * Produit entries: one header, client entries and product lines. It then applies it inside one
 * transaction, calling TraiterProduitMiseAJour for each product line. Every statement in that path
 * shares one MySqlCommand, so each helper clears its parameters after executing. Other members
 * delete old storage files, run an older XML import, and mirror an FTP folder to disk.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Xml;
using MySqlConnector;

namespace RENSATIX.Entites
{
    using InventaireUpdate = RENSATIX.Solvaria_Regroupement.InventaireUpdate;

    /// <summary>
    /// Each instance is one row of the solvaria table: a processed update file's storage name and
    /// the update number recorded for it. The static methods of the class hold the synchronization
    /// logic, and the nested classes are the rows it writes: errors, mappings and stored files.
    /// </summary>
    public class SolvaRia
    {
        public string TypeUpdate;

        /// <summary>
        /// Database key of the file row. It is 0 until an Insert overload reads LastInsertedId, and
        /// UpdateNumeroFichier matches rows by this value.
        /// </summary>
        public int IdSolvaRia { get; set; }
        public DateTime Date { get; }
        /// <summary>
        /// Update number kept as text. LireEtTraiterFichier writes the header's numUpdate here, or
        /// "01" when that number is 0. A row it creates starts at "0" until the product lines are
        /// applied.
        /// </summary>
        public string NumeroFichier { get; set; }
        /// <summary>
        /// Storage object name of the file, relative to the grouping folder.
        /// SolvaRiaImportationRegroupement compares it case-insensitively to skip files already
        /// recorded.
        /// </summary>
        public string Fichier { get; }

        #region Constructeurs

        /// <summary>
        /// Pass 0 as the id for a row not yet stored. Either Insert overload replaces it with the
        /// key MySQL assigns.
        /// </summary>
        public SolvaRia(int idSolvaRia, DateTime date, string noFichier, string fichier)
        {

            IdSolvaRia = idSolvaRia;
            Date = date;
            NumeroFichier = noFichier;
            Fichier = fichier;

        }


        #endregion
        #region Méthodes
        /// <summary>
        /// Standalone insert on its own Connexion; nothing here joins a caller's transaction. The
        /// id column receives null so MySQL assigns it, and LastInsertedId then becomes IdSolvaRia.
        /// SolvaRiaImportationRegroupement uses this form to record files that do not apply to the
        /// merchant.
        /// </summary>
        public void Insert(string database = null, string address = null, bool pooling = true)
        {

            using (var conn = new Connexion(database, address, pooling))
            {
                var com = conn.MySqlCommande;

                // Date.Date drops the time of day, so a row created at 14:30 stores midnight of
                // the same day.
                com.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
                com.Parameters.Add("@noFichier", MySqlDbType.String).Value = NumeroFichier;
                com.Parameters.Add("@fichier", MySqlDbType.String).Value = Fichier;
                // The insert is positional (id, date, file number, file name), so it depends on
                // the table keeping exactly that column order.
                com.CommandText = "insert into solvaria values(null, @date, @noFichier, @fichier);";
                com.Connection.Open();
                com.ExecuteNonQuery();
                com.Connection.Close();
                com.Parameters.Clear();

                // LastInsertedId belongs to the command's last execution, so it can still be read
                // after the connection is closed and the parameters cleared.
                IdSolvaRia = Convert.ToInt32(com.LastInsertedId);
            }
        }
        /// <summary>
        /// Rewrites only numero_fichier for the row whose key is IdSolvaRia. Insert or a load must
        /// have set the id first; with an id of 0 no row matches and nothing changes.
        /// </summary>
        public void UpdateNumeroFichier(string database = null, string address = null, bool pooling = true)
        {

            using (var conn = new Connexion(database, address, pooling))
            {
                var com = conn.MySqlCommande;

                com.Parameters.Add("@id", MySqlDbType.Int32).Value = IdSolvaRia;
                com.Parameters.Add("@noFichier", MySqlDbType.String).Value = NumeroFichier;
                com.CommandText = "update solvaria set numero_fichier = @noFichier where idsolvaria = @id;";
                com.Connection.Open();
                com.ExecuteNonQuery();
                com.Connection.Close();
                com.Parameters.Clear();
            }
        }
        /// <summary>
        /// Transaction-aware variant. It uses the caller's already open command, whose Transaction
        /// is set, and leaves opening, closing and committing to the caller. If
        /// LireEtTraiterFichier rolls back, the row disappears with the product changes.
        /// </summary>
        public void Insert(MySqlCommand commande)
        {
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = Date.Date;
            commande.Parameters.Add("@noFichier", MySqlDbType.String).Value = NumeroFichier;
            commande.Parameters.Add("@fichier", MySqlDbType.String).Value = Fichier;
            commande.CommandText = "insert into solvaria values(null, @date, @noFichier, @fichier);";
            commande.ExecuteNonQuery();
            // The same command runs every later statement of the file. Clearing here keeps the
            // next helper from adding @date or @noFichier a second time, which would fail on the
            // duplicate parameter names.
            commande.Parameters.Clear();

            // Read after Clear, because LastInsertedId comes from the execution and not from the
            // parameter collection.
            IdSolvaRia = Convert.ToInt32(commande.LastInsertedId);
        }

        /// <summary>
        /// Same update as the standalone overload, but on the caller's command and inside its
        /// transaction. Parameters are cleared so the command stays reusable.
        /// </summary>
        public void UpdateNumeroFichier(MySqlCommand commande)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdSolvaRia;
            commande.Parameters.Add("@noFichier", MySqlDbType.String).Value = NumeroFichier;
            commande.CommandText = "update solvaria set numero_fichier = @noFichier where idsolvaria = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }
        /// <summary>
        /// Entry point for a batch of storage object names. It builds the lookup lists once, skips
        /// names already recorded, and looks at each .bin name. A name is either recorded without
        /// touching products, when ValiderSiMAJPourClient says it does not concern this merchant,
        /// or passed to LireEtTraiterFichier.
        /// </summary>
        public static void SolvaRiaImportationRegroupement(List<string> lstFichiers , string database,string address 
            ,ModuleRensatix moduleClient ,bool pooling = true)
        {
            var getdatabase = new GetDatabase();
            var info = new Parametre.InfoCompagnie(database, address, pooling);

            // A grouping merchant id of 0 or less means the company is not in a grouping, so no
            // name is even looked at.
            if (info.IdMarchandRegroupement <= 0)
                return;

            var lstCategories = new List<Categories>();
            var lstUnitesVente = new List<Mesure>();
            var lstFournisseurs = new List<RENSATIX.Comptabilite.Fournisseur>();
            var lstFournisseursActif = new List<RENSATIX.Comptabilite.Fournisseur>();
            var lstReferencements = new List<Referencement>();
            var lstUachats =new List<UAchat>();
            var lstSolvaria = new List<SolvaRia>();
            // The lists are loaded once and shared by every file and product in the batch.
            // Mappings, categories or suppliers created while the batch runs are not seen until
            // the next call.
            lstCategories = getdatabase.GetCategorie.GetLstCategorie(database, address, pooling);
            lstUnitesVente = getdatabase.GetUniteVente.GetLstUniteVente(database, address, pooling);
            lstFournisseurs = getdatabase.GetFournisseur.GetLstFournisseurSansNomAffichage(false, database, address, pooling);
            // Direct supplier matches use only active suppliers. The full list is kept because a
            // referencement mapping may point to any supplier id, including an inactive one.
            lstFournisseursActif = lstFournisseurs.FindAll(f => f.Actif);
            // Referencements map a raw value from a file (category text, unit code or supplier
            // number) to a local entity id, by error type. They are consulted before an Erreur row
            // is written.
            lstReferencements = getdatabase.GetSolvaRia.GetLstReferencement(database, address, pooling);
            lstUachats = getdatabase.GetUniteAchat.GetListeUniteAchat(database, address, pooling);
            // Files already recorded in the solvaria table; a name found here is skipped before
            // any download.
            lstSolvaria = getdatabase.GetSolvaRia.getLstFichiersSolvaria(database, address, pooling);
            // Only the grouping suppliers flagged NePasSynchroniser are kept.
            // TraiterProduitMiseAJour drops any line whose modified supplier number matches one of
            // them, ignoring case.
            var lstFournAIgnorer = Methodes.GetLstFournisseurRegroupementPourSynchronisation(info.IdMarchandRegroupement, (Comptabilite.Client.ControleRensatix.Regroupement)moduleClient.Regroupement).FindAll(f => f.NePasSynchroniser);
            var param = getdatabase.GetSolvaRia.GetParametre(database, address, pooling);

            foreach (var nom in lstFichiers)
            {
                // The test is Contains, not EndsWith, so any name holding ".bin" anywhere is
                // handled as an update file.
                if (nom.Contains(".bin"))
                {
                    //Fichier déjà accédé
                    if (lstSolvaria.Find(f => f.Fichier.ToUpper() == nom.ToUpper()) != null)
                        continue;

                    // The first item says whether this file concerns the merchant. The second is
                    // the update number to record for it when it does not.
                    var valeur = Methodes.ValiderSiMAJPourClient(info.IdMarchandRegroupement, nom, (Comptabilite.Client.ControleRensatix.Regroupement)moduleClient.Regroupement);
                    var isValide = valeur.Item1;
                    var noFichierMaj = valeur.Item2;
                    //Ce fichier n'a pas été ajusté pour ce marchand donc pas besoin de l'updater
                    if (!isValide)
                    {
                        // The file is recorded only if no row with this name exists yet, so a
                        // later run skips it by name. No product is touched on this path.
                        var solvaria = getdatabase.GetSolvaRia.GetFichierSolvaRiaParNomFichier(nom, database, address, pooling);

                        if (solvaria == null)
                        {
                            solvaria = new SolvaRia(0, DateTime.Now, noFichierMaj, nom);
                            solvaria.Insert(database, address, pooling);
                        }

                        continue;
                    }

                    // Each applicable file runs in its own transaction inside
                    // LireEtTraiterFichier. Nothing here catches an exception from it, so a
                    // failing file stops the loop for the names after it, while files already
                    // committed stay applied.
                    LireEtTraiterFichier(nom, database, string.Empty, lstCategories, lstUnitesVente, lstFournisseurs, lstFournisseursActif
                        , lstReferencements, lstUachats, info, address, moduleClient, lstFournAIgnorer, pooling);
                }
            }

        }
        /// <summary>
        /// Downloads one update file, deserializes it and applies it in a single MySQL transaction.
        /// The file row, its stored bytes, every product change and the notifications commit
        /// together, and any exception rolls them all back and is rethrown. frmForcerUpdate, when
        /// given, is used only for progress. A file without a header, or one whose effective date
        /// is still in the future, returns before anything is written, so it is retried by name on
        /// a later run.
        /// </summary>
        public static void LireEtTraiterFichier(string nom, string database, string repertoireRensatix, List<Categories> lstCategories
            , List<Mesure> lstUnitesVente, List<RENSATIX.Comptabilite.Fournisseur> lstFournisseurs
            , List<RENSATIX.Comptabilite.Fournisseur> lstFournisseursActif, List<Referencement> lstReferencements
            , List<UAchat> lstUachats, Parametre.InfoCompagnie info, string address ,ModuleRensatix module
            , List<Comptabilite.Client.FournisseurNonSynchronise> lstFournAIgnorer ,bool pooling = true
            , Solvaria_Regroupement.frmForcerUpdate frmForcerUpdate = null)
        {

            var getDatabase = new GetDatabase();
            var getDatabase2 = new GetDatabase2();

            // EmulatorOrProduction makes the client use a storage emulator when the emulator
            // environment variable is set, and the production service otherwise.
            var storage = new Google.Cloud.Storage.V1.StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();
            using (var download = new System.Net.WebClient())
            {
                var download_file = false;
                using (var memStream = new System.IO.MemoryStream())
                {
                    // The download is retried every 10 seconds with no attempt limit. An object
                    // that stays unreadable keeps this call waiting.
                    while (!download_file)
                    {
                        try
                        {
                            // The object path is Synchronisation/, then the folder
                            // GetPathSynchronisationMiseAJour gives for the module's grouping,
                            // then the file name.
                            storage.DownloadObject("rensatix-storage", "Synchronisation" + "/" + Comptabilite.Client.ControleRensatix.GetPathSynchronisationMiseAJour((Comptabilite.Client.ControleRensatix.Regroupement)module.Regroupement) + "/" + nom, memStream);
                            download_file = true;
                        }
                        catch
                        {
                            System.Threading.Thread.Sleep(10000);
                        }
                    }

                    // DownloadObject leaves the stream positioned at its end, and Deserialize
                    // reads from the current position, so the stream is rewound first.
                    memStream.Seek(0, System.IO.SeekOrigin.Begin);

                    var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // Type resolution during deserialization goes through ProduitBinder, which
                    // decides which local types the stored type names map to.
                    formatter.Binder = new frmSolvariaErreur.ProduitBinder();

                    // Call Deserialize method and cast to the object type.
                    var lstproduits = (List<Produit>)formatter.Deserialize(memStream);
                    // The entete entry is the header for the whole file: numUpdate,
                    // TypeDeMiseAJour, DateEntreeVigueurSolvaria and DateGenere. Product lines are
                    // typed produit and merchant entries are typed client. The effective-date test
                    // compares dates only, so a file becomes due at the start of its effective
                    // day.
                    var enteteXml = lstproduits.Find(p => p.TypeProduit == RENSATIX.Entites.Produit.TypeProduitSolvaria.entete);

                    //Fichier vide
                    if (enteteXml == null)
                        return;

                    //On attend la date d'entrée en vigueur pour synchroniser
                    if (DateTime.Now.Date < enteteXml.DateEntreeVigueurSolvaria.Date)
                        return;

                    // One connection and one command carry every statement of the file. The
                    // transaction is attached to the command, so every helper that receives com
                    // takes part in it.
                    using (var conn = new Connexion(database, address, pooling))
                    {
                        var com = conn.MySqlCommande;
                        com.Connection.Open();
                        var trans = com.Connection.BeginTransaction();
                        com.Transaction = trans;
                        try
                        {
                            try
                            {
                                // An existing row for this name is reused, so processing the same
                                // file again (for example through frmForcerUpdate) keeps one
                                // solvaria row. Otherwise a row is created with number "0", to be
                                // replaced at the end.
                                var solvaRia = getDatabase2.GetSolvaRia.GetFichierSolvaRiaParNomFichier(com, nom);

                                if (solvaRia == null)
                                {
                                    solvaRia = new SolvaRia(0, DateTime.Now, 0.ToString(), nom);
                                    solvaRia.Insert(com);
                                }

                                //Vérifier si le numéro du marchand est présent dans la mise à jour
                                if (lstproduits.Find(p => p.TypeProduit == RENSATIX.Entites.Produit.TypeProduitSolvaria.client
                                 && p.IdClient == info.IdMarchandRegroupement) == null)
                                {
                                    // No client entry names this merchant, so only the file number
                                    // is stamped and committed, and products stay as they are. A
                                    // numUpdate of 0 is stored as "01": 0 gives "01", 12 gives
                                    // "12".
                                    var nouvNoFichierMaj = enteteXml.numUpdate.ToString();

                                    if (enteteXml.numUpdate == 0)
                                        nouvNoFichierMaj = "01";

                                    solvaRia.NumeroFichier = nouvNoFichierMaj;
                                    solvaRia.UpdateNumeroFichier(com);

                                    trans.Commit();
                                    return;
                                }

                                // The raw bytes are stored once per file in solvaria_fichier,
                                // keyed by the solvaria id. Processing the same file again finds
                                // that row and inserts nothing.
                                var fichierBin = getDatabase2.GetSolvaRia.GetFichierBinParIdSolvaria(com, solvaRia.IdSolvaRia);

                                if (fichierBin == null)
                                {
                                    // MemoryStream.ToArray copies the whole buffer whatever the
                                    // current position, so the stored bytes are the complete
                                    // downloaded file even after Deserialize has read it.
                                    fichierBin = new FichierBin(solvaRia.IdSolvaRia, memStream.ToArray(), enteteXml.TypeDeMiseAJour);
                                    fichierBin.Insert(com);
                                }


                                // Only product lines are applied. Header and client entries are
                                // left out of the loop.
                                var lstProduitsMAJ = lstproduits.FindAll(pr => pr.TypeProduit == Produit.TypeProduitSolvaria.produit);

                                // The form gets the total first, so the SetProgress values 1 to
                                // Count below map onto its range.
                                if (frmForcerUpdate != null)
                                    frmForcerUpdate.SetMax(lstProduitsMAJ.Count);

                                var compteur = 1;
                                // Users holding the notif_update_regroupement permission receive
                                // the file-level notification below and the takeover notifications
                                // written inside TraiterProduitMiseAJour.
                                var lstUsers = getDatabase2.GetUsager.GetLstUsagerParPermission(com, "notif_update_regroupement");
                                // The number of the first active branch is passed on as
                                // idSuccursale, the branch recorded on every inventory movement of
                                // this file.
                                var succursale = getDatabase2.GetSuccursale.GetPremiereSuccursaleActive(com);
                                var estSiegeSocial = false;

                                // Head-office status is true only when a module is given and
                                // flagged EstBureauChefRegroupement. For existing products,
                                // TraiterProduitMiseAJour lets only the head office move purchase
                                // cost and average cost.
                                if (module != null && module.EstBureauChefRegroupement)
                                    estSiegeSocial = true;

                                // Parametre is read through the open command. Its Arrondir99 flag
                                // drives the .99 retail price rounding in TraiterProduitMiseAJour.
                                var param = new Parametre(com);

                                // Lines are applied in file order, one call each, and each call
                                // passes 1 as the user recorded on movements. An exception from
                                // any line aborts the whole file through the catch below.
                                foreach (var produit in lstProduitsMAJ)
                                {
                                    if (frmForcerUpdate != null)
                                        frmForcerUpdate.SetProgress(compteur);

                                    compteur++;

                                    // The header is passed as the second Produit argument. Inside
                                    // TraiterProduitMiseAJour, p is the product line and produit
                                    // is this header, which supplies the update type, number and
                                    // dates.
                                    TraiterProduitMiseAJour(com, produit, enteteXml, solvaRia, lstCategories, lstUnitesVente, lstFournisseurs, lstFournisseursActif
                                        , lstReferencements, lstUachats, lstUsers, succursale.numero, info, param, module, estSiegeSocial
                                        , lstFournAIgnorer, 1);
                                }

                                // Applying the file's number is the last database step before
                                // notifications. Like the early path above, a numUpdate of 0 is
                                // stored as "01".
                                var noFichierMaj = enteteXml.numUpdate.ToString();

                                if (enteteXml.numUpdate == 0)
                                    noFichierMaj = "01";

                                solvaRia.NumeroFichier = noFichierMaj;
                                solvaRia.UpdateNumeroFichier(com);

                                // The file-level notification goes out only for update numbers
                                // above 0, so a file numbered 0 changes products without notifying
                                // anyone.
                                if (enteteXml.numUpdate > 0)
                                {
                                    // Every reference field is set to a neutral value, so the
                                    // notification points to no transaction, line or branch;
                                    // numReference carries the update number.
                                    var notif = new Notification();

                                    notif.typeNotification = Notification.TypeNotification.solvaria;
                                    notif.AGroupeUsager = Notification.GroupNotification.aucun;
                                    notif.numReference = enteteXml.numUpdate.ToString();
                                    notif.datePrevue = DateTime.MinValue;
                                    notif.DateRequise = DateTime.MinValue;
                                    notif.DeUsager = 1;
                                    notif.Date = DateTime.Now;
                                    notif.IdTransactionRetour = 0;
                                    notif.ModificationFaite = false;
                                    notif.ValeurModifie = 0;
                                    notif.IdTransacPrincipale = 0;
                                    notif.idLigneTransaction = 0;
                                    notif.IdSuccursale = 0;
                                    notif.idSuccCible = 0;

                                    // Labels are built once per file in both languages. A
                                    // TypeDeMiseAJour other than the five tested leaves both
                                    // labels empty, and the sentence still goes out.
                                    var typeMajFr = string.Empty;
                                    if (enteteXml.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification)
                                        typeMajFr = " Liste complète / modification de prix ";
                                    else if (enteteXml.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.nouveau)
                                        typeMajFr = " nouveaux produits ";
                                    else if (enteteXml.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.promotion)
                                        typeMajFr = " promotion ";
                                    else if (enteteXml.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.retrait)
                                        typeMajFr = " retrait de produits ";
                                    else if (enteteXml.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.changementcode)
                                        typeMajFr = " changement de code produit ";

                                    var typeMajAn = string.Empty;
                                    if (enteteXml.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification)
                                        typeMajAn = " Full list/ prices edit ";
                                    else if (enteteXml.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.nouveau)
                                        typeMajAn = " new products ";
                                    else if (enteteXml.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.promotion)
                                        typeMajAn = " promotion ";
                                    else if (enteteXml.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.retrait)
                                        typeMajAn = " products withdrawal ";
                                    else if (enteteXml.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.changementcode)
                                        typeMajAn = " product code edit ";

                                    // The same Notification object is reused for every user: only
                                    // Commentaire and AUsager change before each InsertDuMobile2,
                                    // so each user is inserted with a sentence in their language.
                                    // A Langue that converts to true selects English.
                                    foreach (var usager in lstUsers)
                                    {
                                        if (Convert.ToBoolean(usager.Langue))
                                            notif.Commentaire = "You received a new update of" + typeMajAn
                                                + string.Format("from {0} banner.", Comptabilite.Client.ControleRensatix.RegroupementToString((Comptabilite.Client.ControleRensatix.Regroupement)module.Regroupement));
                                        else
                                            notif.Commentaire = "Vous avez reçu une nouvelle mise à jour de" + typeMajFr + "du siège social "
                                                + Comptabilite.Client.ControleRensatix.RegroupementToString((Comptabilite.Client.ControleRensatix.Regroupement)module.Regroupement);

                                        notif.AUsager = usager.Id;
                                        notif.InsertDuMobile2(com, 1);
                                    }
                                }

                                // Commit runs only after every product line, the file number and
                                // all notifications have succeeded.
                                trans.Commit();
                            }
                            catch
                            {
                                try
                                {
                                    // A failing rollback is swallowed, so throw below rethrows the
                                    // original exception with its stack trace unchanged.
                                    trans.Rollback();
                                }
                                catch { }

                                throw;
                            }
                        }
                        finally
                        {
                            // The finally closes the connection whether the file committed,
                            // returned early or failed.
                            com.Connection.Close();
                        }
                    }
                }
            }
        }   

        /// <summary>
        /// Applies one product line p, with produit as the file header. It finds the local product
        /// first through the supplier's own code and then by number. An existing product is updated
        /// according to the update type; when none is found, product, stock, status row and
        /// agreement are created from p itself. Values that cannot be resolved become Erreur rows
        /// and stop the line. In correction mode, lstErreursACorriger limits which products are
        /// handled and erreurCourante is deleted once the line goes through. Every write uses
        /// commande, so it shares the caller's transaction.
        /// </summary>
        public static void TraiterProduitMiseAJour(MySqlCommand commande, Produit p, Produit produit, SolvaRia solvaRia, List<Categories> lstCategories
            , List<Mesure> lstUnitesVente, List<RENSATIX.Comptabilite.Fournisseur> lstFournisseurs, List<RENSATIX.Comptabilite.Fournisseur> lstFournisseursActif
            , List<Referencement> lstReferencements, List<UAchat> lstUachats, List<Usager> lstUsers, int idSuccursale, Parametre.InfoCompagnie info
            , Parametre param, ModuleRensatix module, bool estSiegeSocial, List<Comptabilite.Client.FournisseurNonSynchronise> lstFournAIgnorer
            , int idUsager, List<Erreur> lstErreursACorriger = null, Erreur erreurCourante = null)
        {
            // The Succursale object only carries idSuccursale into the movement calls below.
            var getDatabase2 = new GetDatabase2();
            var succursale = new Succursale();
            succursale.numero = idSuccursale;

            //Fournisseur à ne pas synchroniser
            if (p.NumeroFournisseurModifie != null
                && lstFournAIgnorer.Find(f => f.NumeroFournisseur.ToUpper() == p.NumeroFournisseurModifie.ToUpper()) != null)
            {
                // A line whose modified supplier is on the do-not-sync list is dropped. The error
                // being corrected, if any, is deleted because the line will never be applied.
                if (erreurCourante != null)
                    erreurCourante.Delete(commande);

                return;
            }

            Produit prod = null;
            // For modification files the product is located through the modified supplier number,
            // and otherwise through the original one.
            var numfourn = p.NumeroFournisseur;

            if (produit.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification)
                numfourn = p.NumeroFournisseurModifie;

            // Supplier matching ignores case on Numero. A blank supplier number never matches, so
            // fournisseurProduit stays null.
            var fournisseurProduit = lstFournisseursActif.Find(f => !string.IsNullOrWhiteSpace(numfourn) && f.Numero.ToUpper() == numfourn.ToUpper());

            // A supplier number with no active match can still resolve through a fournisseur
            // referencement, which may point to an inactive supplier in the full list.
            if (fournisseurProduit == null && !string.IsNullOrWhiteSpace(numfourn))
            {
                var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == numfourn.ToUpper());

                if (referencement != null)
                    fournisseurProduit = lstFournisseurs.Find(f => f.IdFournisseur == referencement.IdEntiteRensatix);
            }

            if (fournisseurProduit != null)
            {
                // Preferred match: the product linked to this supplier under the supplier's code
                // p.numero. It wins over a local product that only shares the same number.
                var produitFournisseur = getDatabase2.GetProduit.GetProduitFournisseurParCodeEtIdFournisseur(commande, p.numero, fournisseurProduit.IdFournisseur);

                if (produitFournisseur != null)
                    prod = getDatabase2.GetProduit.GetProduitParId(commande, produitFournisseur.IdProduit);
            }

            // Fallback: the local product whose own number equals p.numero.
            if (prod == null)
                prod = getDatabase2.GetProduit.GetProduitParNumero(commande, p.numero);

            // For code changes, a product already carrying the new number NumeroProduitModifie
            // takes precedence, found the same two ways. When none exists, prod stays the product
            // under the old number, and the changementcode branch below renames it.
            if (produit.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.changementcode)
            {
                Produit nouveauProduit = null;

                if (fournisseurProduit != null)
                {
                    var produitFournisseur = getDatabase2.GetProduit.GetProduitFournisseurParCodeEtIdFournisseur(commande, p.NumeroProduitModifie, fournisseurProduit.IdFournisseur);

                    if (produitFournisseur != null)
                        nouveauProduit = getDatabase2.GetProduit.GetProduitParId(commande, produitFournisseur.IdProduit);
                }

                if (nouveauProduit == null)
                    nouveauProduit = getDatabase2.GetProduit.GetProduitParNumero(commande, p.NumeroProduitModifie);

                if (nouveauProduit != null)
                    prod = nouveauProduit;
            }

            // From here a non-null prod means updating an existing product, while null leads to
            // the creation branch at the end of the method.
            if (prod != null)
            {
                // In correction mode only products with a pending error for their number are
                // reprocessed. When correcting errors for A1 and B2, a line for C3 returns without
                // any change.
                if (lstErreursACorriger != null && lstErreursACorriger.Find(er => er.CodeProduit.ToUpper() == prod.numero.ToUpper()) == null)
                    return;

                // The status row for this product. A missing row, or one not yet flagged
                // ProduitBanniere, means the grouping is taking the product over, which raises the
                // notification below.
                var solvaRiaProduit = getDatabase2.GetSolvaRia.GetProduitSolvaria(commande, prod.id);
                var updateSolvaria = false;

                if (solvaRiaProduit == null)
                {
                    solvaRiaProduit = new Produit.ProduitSolvaria(prod.id, Produit.StatutSolvaria.nonApplicable, null, false, false, true, p.VenduEnLigneModifie);
                    solvaRiaProduit.HorsProgramme = p.HorsProgrammeModifie;
                    solvaRiaProduit.ConceptF = p.ConceptFModifie;
                    solvaRiaProduit.Insert(commande);
                    updateSolvaria = true;
                }
                else if (!solvaRiaProduit.ProduitBanniere)
                {
                    solvaRiaProduit.ProduitBanniere = true;
                    solvaRiaProduit.UpdateProduitBanniere(commande);
                    updateSolvaria = true;
                }

                // Takeover notifications are sent only for update numbers above 0, and only when a
                // status row was created or flagged just above.
                if (produit.numUpdate > 0 && updateSolvaria)
                {
                    var notif = new Notification();

                    notif.typeNotification = Notification.TypeNotification.solvaria;
                    notif.AGroupeUsager = Notification.GroupNotification.aucun;
                    notif.numReference = prod.numero;
                    notif.datePrevue = DateTime.MinValue;
                    notif.DateRequise = DateTime.MinValue;
                    notif.DeUsager = 1;
                    notif.Date = DateTime.Now;
                    notif.IdTransactionRetour = 0;
                    notif.ModificationFaite = false;
                    notif.ValeurModifie = 1;
                    notif.IdTransacPrincipale = 0;
                    notif.idLigneTransaction = 0;
                    notif.IdSuccursale = 0;
                    notif.idSuccCible = 0;

                    // Same per-user reuse as the file-level notification: one Notification object,
                    // with Commentaire and AUsager replaced before each insert.
                    foreach (var usager in lstUsers)
                    {
                        if (Convert.ToBoolean(usager.Langue))
                            notif.Commentaire = "This product " + prod.numero.ToUpper() + " : " + p.DescriptionAnModifie
                                + string.Format(" will now be updated by the {0} banner.", Comptabilite.Client.ControleRensatix.RegroupementToString((Comptabilite.Client.ControleRensatix.Regroupement)module.Regroupement));
                        else
                            notif.Commentaire = "Ce produit " + prod.numero.ToUpper() + " : " + p.DescriptionFrModifie + " sera désormais mis à jour par la bannière "
                                + Comptabilite.Client.ControleRensatix.RegroupementToString((Comptabilite.Client.ControleRensatix.Regroupement)module.Regroupement);

                        notif.AUsager = usager.Id;
                        notif.InsertDuMobile2(commande, 1);
                    }
                }

                // scat is the product's current local category. Its ChampExclureMAJRegroupement
                // lists the fields the category protects from grouping updates, and each guarded
                // assignment below consults lstChamp.
                var scat = lstCategories.Find(c => c.IdCategorie == prod.categorie);
                var lstChamp = new List<Categories.ChampMAJRegroupement>();
                // The protected-field list is comma-separated integers cast to
                // ChampMAJRegroupement, so "3,7" yields the enum members numbered 3 and 7. A
                // non-numeric item makes int.Parse throw.
                if (scat != null && !string.IsNullOrWhiteSpace(scat.ChampExclureMAJRegroupement))
                    lstChamp = scat.ChampExclureMAJRegroupement.Split(',').Select(s => (Categories.ChampMAJRegroupement)int.Parse(s)).ToList();

                // Modification files: the existing product is refreshed from the line's modified
                // values. Each field is skipped when the category protects it, and prices and
                // costs also respect the freezes on the status row and stock.
                if (produit.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification)
                {
                    var numerofournisseur = p.NumeroFournisseur;
                    var categorieFr = p.CategorieModifie;
                    var categorieAn = p.CategorieModifieAn;
                    var unitemesurecode = p.UniteMesureCode;
                    var unitemesurecodeAn = p.UniteMesureModifieAn;

                    // The category matches when either the French or the English description
                    // equals the line's value, ignoring case.
                    var categorie = lstCategories.Find(c => c.DescriptionFr.ToUpper() == categorieFr.ToUpper()
                    || c.DescriptionAn.ToUpper() == categorieAn.ToUpper());
                    // The unit of sale matches when either local code equals either code in the
                    // line, the French UniteMesureCode or the English UniteMesureModifieAn.
                    var unitemesure = lstUnitesVente.Find(u => u.Code.ToUpper() == unitemesurecode.ToUpper()
                    || u.CodeAn.ToUpper() == unitemesurecode.ToUpper() || u.Code.ToUpper() == unitemesurecodeAn.ToUpper()
                    || u.CodeAn.ToUpper() == unitemesurecodeAn.ToUpper());
                    var fourn = lstFournisseursActif.Find(f => !string.IsNullOrWhiteSpace(numerofournisseur) && f.Numero.ToUpper() == numerofournisseur.ToUpper());

                    //UAchat
                    var uAchat = lstUachats.Find(u => u.descriptionAn.ToUpper() == p.UniteAchatModifie.ToUpper()
                   || u.descriptionFr == p.UniteAchatModifie.ToUpper());

                    if (produit.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification)
                    {
                        numerofournisseur = p.NumeroFournisseurModifie;
                        unitemesurecode = p.UniteMesureModifie;

                        // The unit is looked up again from the modified code alone, replacing the
                        // match found above.
                        unitemesure = lstUnitesVente.Find(u => u.Code.ToUpper() == p.UniteMesureModifie.ToUpper()
                        || u.CodeAn.ToUpper() == p.UniteMesureModifie.ToUpper());

                        fourn = lstFournisseursActif.Find(f => !string.IsNullOrWhiteSpace(p.NumeroFournisseurModifie) && f.Numero.ToUpper() == p.NumeroFournisseurModifie.ToUpper());
                    }

                    //Si on trouve pas les correspondances, on enregistre l'erreur en DB pour
                    //forcer l'user à indiquer les bonnes valeurs
                    if (categorie == null || module.Regroupement != 1)
                    {
                        // Mappings are consulted when the direct match failed, and always when
                        // Regroupement is not 1. In that case a mapping found here overrides a
                        // direct match.
                        var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.categorie && (r.ValeurXml.ToUpper() == categorieFr.ToUpper() || r.ValeurXml.ToUpper() == categorieAn.ToUpper()));

                        if (referencement != null)
                            categorie = lstCategories.Find(c => c.IdCategorie == referencement.IdEntiteRensatix);
                    }

                    if (unitemesure == null || module.Regroupement != 1)
                    {
                        // Unit mappings accept either the French or the English code of the line.
                        var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.um && (r.ValeurXml.ToUpper() == unitemesurecode.ToUpper()
                            || r.ValeurXml.ToUpper() == unitemesurecodeAn.ToUpper()));

                        if (referencement != null)
                            unitemesure = lstUnitesVente.Find(u => u.Id == referencement.IdEntiteRensatix);
                    }

                    // The supplier mapping is consulted only for a non-blank supplier number. A
                    // blank one never yields a supplier or a supplier error.
                    if ((fourn == null || module.Regroupement != 1) && !string.IsNullOrWhiteSpace(numerofournisseur))
                    {
                        var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == numerofournisseur.ToUpper());

                        if (referencement != null)
                            fourn = lstFournisseurs.Find(f => f.IdFournisseur == referencement.IdEntiteRensatix);
                    }

                    // Each unresolved value writes its own Erreur row tagged with the file id,
                    // showing the values in the company language, so one line can produce up to
                    // three rows. The user's answers come back as Referencement mappings.
                    if (categorie == null)
                    {
                        var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                                     , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorieFr : categorieAn
                                                     , info.Langue == Parametre.Langue.francais ? unitemesurecode : unitemesurecodeAn,
                                                     numerofournisseur, Erreur.Type.categorie);
                        err.Insert(commande);
                    }

                    if (unitemesure == null)
                    {
                        var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                                     , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorieFr : categorieAn
                                                     , info.Langue == Parametre.Langue.francais ? unitemesurecode : unitemesurecodeAn,
                                                     numerofournisseur, Erreur.Type.um);
                        err.Insert(commande);
                    }

                    if (fourn == null && !string.IsNullOrWhiteSpace(numerofournisseur))
                    {
                        var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                                     , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorieFr : categorieAn
                                                     , info.Langue == Parametre.Langue.francais ? unitemesurecode : unitemesurecodeAn,
                                                     numerofournisseur, Erreur.Type.fournisseur);
                        err.Insert(commande);
                    }

                    // Category and unit are required. Without either, the line stops here with its
                    // error rows written, and no product field changes.
                    if (categorie == null || unitemesure == null)
                        return;

                    // A missing supplier is tolerated only when Regroupement is 1. Under any other
                    // value the line stops, even when the supplier number was blank.
                    if (fourn == null && module.Regroupement != 1)
                        return;

                    var lstMargeProfit = new List<Categories.MargeProfit>();

                    // Cost is the modified cost when it is positive, and the update cost
                    // otherwise: CoutModifie 0 with CoutUpdate 12.50 gives 12.50.
                    var cout = p.CoutModifie > 0 ? Convert.ToDouble(p.CoutModifie)
                            : Convert.ToDouble(p.CoutUpdate);

                    // Lines priced from cost (no PDSF, Regroupement 3 or out-of-program, a
                    // supplier found, retail price not protected) need a margin for this supplier
                    // and category with a positive MajCout. Without one, an ententedeprix error is
                    // written and the line stops.
                    if (cout > 0 && p.PDSFModifie == 0 && (module.Regroupement == 3 || p.HorsProgrammeModifie) && fourn != null
                        && !lstChamp.Contains(Categories.ChampMAJRegroupement.prixdetail))
                    {
                        lstMargeProfit = getDatabase2.GetCategorie.GetLstMargeProfitParFournisseur(commande, fourn.IdFournisseur);
                        var marge = lstMargeProfit.Find(pr => pr.IdCategorie == categorie.IdCategorie);

                        if (marge == null || (marge != null && (marge.MajCout ?? 0) == 0))
                        {
                            // When this exact agreement error for the same supplier is the one
                            // being corrected, no duplicate row is written. The return also skips
                            // deleting erreurCourante, so that error stays pending.
                            if (erreurCourante != null && erreurCourante.TypeErreur == Erreur.Type.ententedeprix && erreurCourante.NumeroFournisseur == fourn.Numero)
                                return;

                            var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                                         , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorie.DescriptionFr : categorie.DescriptionAn
                                                         , info.Langue == Parametre.Langue.francais ? unitemesure.Code : unitemesure.CodeAn,
                                                         fourn.Numero, Erreur.Type.ententedeprix);
                            err.Insert(commande);
                            return;
                        }
                    }

                    //Categories
                    if (prod.categorie != categorie.IdCategorie && !lstChamp.Contains(Categories.ChampMAJRegroupement.categorie))
                    {
                        //Si la catégorie actuelle est pas dans la liste des catégories
                        if (scat == null)
                        {
                            // The product's current category is not in the local list, so it
                            // simply takes the file's category.
                            prod.categorie = categorie.IdCategorie;
                        }
                        else
                        {
                            // A category change is accepted only between categories with the same
                            // reservation mode. Otherwise the product keeps its category, and
                            // categorie is replaced by it so the stock handling below follows the
                            // product's actual mode.
                            if (scat.ModeDeReservation == categorie.ModeDeReservation)
                            {
                                //Si le magasin a la catégorie voulue avec le même mode réservation, on l'assigne
                                prod.categorie = categorie.IdCategorie;
                            }
                            else
                            {
                                categorie = scat; //On garde l'ancienne categorie
                            }
                        }
                    }

                    // The status row is read again because the takeover step above may have just
                    // inserted it.
                    solvaRiaProduit = getDatabase2.GetSolvaRia.GetProduitSolvaria(commande, prod.id);
                    var stck = getDatabase2.GetStock.GetStockParIdProduit(commande, prod.id);

                    // Retail price is the modified price when positive, else the update price; it
                    // feeds the price assignments that follow.
                    var prix = p.PrixModifie > 0 ? Convert.ToDouble(p.PrixModifie)
                            : Convert.ToDouble(p.PrixUpdate);

                    //Modifer la réservation
                    if (categorie.ModeDeReservation != Categories.ModeReservation.genereStock)
                    {
                        // Categories that do not generate stock keep one stock row per product. A
                        // missing one is recreated from the line's update values before any field
                        // is set on it.
                        if (stck == null)
                        {
                            stck = RecreerStockSiNullParErreur(commande, p, prod, categorie, fourn, produit.DateEntreeVigueurSolvaria.Date
                                , produit.TypeDeMiseAJour);
                        }

                        // On a file numbered 0, a price freeze already set on the stock is copied
                        // onto the status row, so later files respect it through
                        // solvaRiaProduit.GelerPrix.
                        if (produit.numUpdate == 0 && solvaRiaProduit != null && stck != null && stck.GelerPrix && !solvaRiaProduit.GelerPrix)
                        {
                            solvaRiaProduit.GelerPrix = stck.GelerPrix;
                            solvaRiaProduit.UpdateGelerCoutEtPrix(commande);
                        }

                        // Only the head office moves the purchase cost, first saving the previous
                        // value in DernierCout. It also requires cost not frozen, the net supplier
                        // price not protected, Regroupement other than 3, and a line that is not
                        // out-of-program.
                        if ((solvaRiaProduit == null || !solvaRiaProduit.GelerCout) && estSiegeSocial && module.Regroupement != 3
                            && !lstChamp.Contains(Categories.ChampMAJRegroupement.prixfournisseurnet) && !p.HorsProgrammeModifie)
                        {
                            stck.DernierCout = stck.coutAchat;
                            stck.coutAchat = cout;
                        }

                        // Ordinary lines take retail from the file. For Regroupement 3 or
                        // out-of-program lines, retail is the PDSF when given, or otherwise cost
                        // marked up by this supplier's category margin. A frozen price or a
                        // protected field leaves it unchanged.
                        if ((solvaRiaProduit == null || !solvaRiaProduit.GelerPrix) && (!lstChamp.Contains(Categories.ChampMAJRegroupement.prixdetail) && module.Regroupement != 3) && !p.HorsProgrammeModifie)
                            stck.PrixDetail = prix;
                        else if ((solvaRiaProduit == null || !solvaRiaProduit.GelerPrix) && (!lstChamp.Contains(Categories.ChampMAJRegroupement.prixdetail) && (module.Regroupement == 3 || p.HorsProgrammeModifie)))
                        {
                            if (p.PDSFModifie > 0)
                            {
                                stck.PrixDetail = Convert.ToDouble(p.PDSFModifie);
                            }
                            else if (cout > 0 && fourn != null)
                            {
                                var gererPrixDetail = false;

                                lstMargeProfit = getDatabase2.GetCategorie.GetLstMargeProfitParFournisseur(commande, fourn.IdFournisseur);
                                var marge = lstMargeProfit.Find(pr => pr.IdCategorie == categorie.IdCategorie);
                                if (marge != null && marge.MajCout > 0)
                                {
                                    // Markup example: cost 10.00 with MajCout 0.35 gives 10.00 ×
                                    // 1.35 = 13.50. The product is computed in decimal and rounded
                                    // to cents, halves away from zero.
                                    stck.PrixDetail = Convert.ToDouble(Math.Round((Convert.ToDecimal(cout) * (Convert.ToDecimal(marge.MajCout.Value) + 1)), 2, MidpointRounding.AwayFromZero));
                                    gererPrixDetail = true;
                                }

                                // With Arrondir99, a whole price gains .99 and any other price
                                // rises to the next whole unit minus one cent: 13.00 becomes
                                // 13.99, and 13.50 becomes 14 − 0.01 = 13.99.
                                if (gererPrixDetail && stck.PrixDetail > 0 && param.Arrondir99)
                                {
                                    if (stck.PrixDetail % 1 == 0)
                                        stck.PrixDetail += 0.99;
                                    else
                                    {
                                        stck.PrixDetail = Math.Ceiling(stck.PrixDetail);
                                        stck.PrixDetail -= 0.01;
                                    }
                                }
                            }
                        }

                        // The file's original total container quantity is applied when positive;
                        // the modified quantity can replace it further down.
                        if (p.ContenantTotal > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.qtecontenanttotal))
                            stck.ContenantTotal = p.ContenantTotal;

                        // For reserveQteDisponible categories, the head office aligns average cost
                        // with the new purchase cost only when nothing is on hand or on order, so
                        // stock already valued is not revalued.
                        if (categorie.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible
                            && prod.coutMoyen != stck.coutAchat && estSiegeSocial && !lstChamp.Contains(Categories.ChampMAJRegroupement.prixfournisseurnet))
                        {
                            if ((solvaRiaProduit == null || !solvaRiaProduit.GelerCout) && module.Regroupement != 3 && !p.HorsProgrammeModifie)
                            {
                                var etatInventaire = getDatabase2.GetInventaire.GetInventaireParProduit(commande, prod.id, false);

                                if (etatInventaire.enmain == 0 && etatInventaire.encommande == 0)
                                    prod.coutMoyen = stck.coutAchat;
                            }
                        }
                    }
                    else
                    {
                        // Stock-generating categories keep several stock rows.
                        // GetDernierStockPourProduit returns the latest one, which is then kept,
                        // updated in place, or used as the source for a new stock.
                        Entites.Stock nouvStock = getDatabase2.GetFacturation.GetDernierStockPourProduit(commande, prod.id);

                        // With the price frozen, and either the cost frozen or the cost not driven
                        // by the head office (Regroupement 3 or out-of-program), the latest stock
                        // is kept unchanged, or recreated if none exists.
                        if (solvaRiaProduit != null && (solvaRiaProduit.GelerCout || module.Regroupement == 3 || p.HorsProgrammeModifie)
                              && solvaRiaProduit.GelerPrix)
                        {
                            //Les prix sont gelés , donc on garde le dernier stock
                            if (nouvStock != null)
                                stck = nouvStock;
                            else
                                stck = RecreerStockSiNullParErreur(commande, p, prod, categorie, fourn, produit.DateEntreeVigueurSolvaria.Date
                                    , produit.TypeDeMiseAJour);
                        }
                        //Fournisseur pas le même , il faut insérer un nouveau stock
                        else if (nouvStock == null || (nouvStock != null && nouvStock.numero != 1
                            && fourn != null && fourn.Numero != nouvStock.fournisseur && !lstChamp.Contains(Categories.ChampMAJRegroupement.fournisseur)))
                        {
                            //Recréer stock en copiant les infos
                            stck = new Stock();
                            // A new stock numbered 1, starting on the header's effective date, is
                            // built when no stock exists. It is also built when the latest stock
                            // is not number 1 and its supplier differs from the file's, unless the
                            // supplier field is protected. Price, cost and unit counts come from
                            // the latest stock when there is one.
                            stck.idProduit = prod.id;
                            stck.numero = 1;
                            stck.dateDebut = produit.DateEntreeVigueurSolvaria;

                            if (nouvStock != null)
                            {
                                stck.PrixDetail = nouvStock.PrixDetail;
                                stck.coutAchat = nouvStock.coutAchat;
                                stck.DernierCout = nouvStock.DernierCout;
                            }
                            // Without a previous stock, DernierCout takes the new object's
                            // coutAchat before the file cost replaces it, and retail comes from
                            // the file price.
                            if (nouvStock == null)
                            {
                                stck.DernierCout = stck.coutAchat;
                                stck.coutAchat = cout;
                            }
                            if (nouvStock == null)
                                stck.PrixDetail = prix;

                            if (p.ContenantTotal > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.qtecontenanttotal))
                                stck.ContenantTotal = p.ContenantTotal;

                            if (nouvStock != null)
                            {
                                stck.NbreUnite = nouvStock.NbreUnite;
                                stck.ContenantTotal = nouvStock.ContenantTotal;
                            }

                            RENSATIX.Comptabilite.Fournisseur fourn_ = null;

                            // The supplier of the new stock is resolved again from
                            // numerofournisseur, first with an exact case-sensitive number match,
                            // then through a fournisseur referencement.
                            if (!string.IsNullOrWhiteSpace(numerofournisseur))
                                fourn_ = lstFournisseursActif.Find(f => f.Numero == numerofournisseur);

                            if (fourn_ == null && !string.IsNullOrWhiteSpace(numerofournisseur))
                            {
                                var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == numerofournisseur.ToUpper());

                                if (referencement != null)
                                    fourn_ = lstFournisseurs.Find(f => f.IdFournisseur == referencement.IdEntiteRensatix);
                            }

                            if (fourn_ != null)
                            {
                                stck.fournisseur = fourn_.Numero;

                                // The per-unit transport provision for this supplier and the
                                // product's category is copied only when it is positive.
                                var detail = getDatabase2.GetProvisionTransport.GetDetail(commande, fourn_.IdFournisseur, prod.categorie);

                                if (detail != null && detail.ProvisionUnitaire > 0)
                                    stck.prixTransport = detail.ProvisionUnitaire;
                            }
                        }
                        else if (nouvStock != null)
                        {
                            // Otherwise the latest stock becomes the one updated in place by the
                            // field assignments below.
                            stck = nouvStock;
                        }

                        // Safety net: any path that left stck null recreates a stock from the line
                        // before fields are written to it.
                        if (stck == null)
                        {
                            stck = RecreerStockSiNullParErreur(commande, p, prod, categorie, fourn, produit.DateEntreeVigueurSolvaria.Date
                              , produit.TypeDeMiseAJour);
                        }
                    }

                    // A new status row takes the line's withdrawal status and date. An existing
                    // one is flagged ProduitBanniere and refreshed, with its withdrawal fields
                    // handled by the rule below.
                    if (solvaRiaProduit == null)
                    {
                        solvaRiaProduit = new Produit.ProduitSolvaria(prod.id, p.statut, p.DateRetrait, false, false, true, p.VenduEnLigneModifie);
                        solvaRiaProduit.HorsProgramme = p.HorsProgrammeModifie;
                        solvaRiaProduit.ConceptF = p.ConceptFModifie;
                        solvaRiaProduit.Insert(commande);
                    }
                    else
                    {
                        // An existing withdrawal status is replaced only when its date is missing
                        // or earlier than the header's DateGenere, and the header description
                        // lacks the *Auto* marker. A non-applicable status always takes the line's
                        // status.
                        if (solvaRiaProduit.StatutRetrait != Produit.StatutSolvaria.nonApplicable)
                        {
                            if ((!solvaRiaProduit.DateRetrait.HasValue || solvaRiaProduit.DateRetrait.Value.Date < produit.DateGenere)
                                && !produit.DescriptionSolvaria.Contains("*Auto*"))
                            {
                                solvaRiaProduit.StatutRetrait = p.statut;
                                solvaRiaProduit.DateRetrait = p.DateRetrait;
                            }
                        }
                        else
                        {
                            solvaRiaProduit.StatutRetrait = p.statut;
                            solvaRiaProduit.DateRetrait = p.DateRetrait;
                        }

                        solvaRiaProduit.ProduitBanniere = true;
                        solvaRiaProduit.SeVendEnLigne = p.VenduEnLigneModifie;
                        solvaRiaProduit.HorsProgramme = p.HorsProgrammeModifie;
                        solvaRiaProduit.ConceptF = p.ConceptFModifie;
                        solvaRiaProduit.UpdateStatutEtBanniere(commande);
                    }

                    // Dimension, count and weight fields overwrite the product only when the line
                    // value is positive and the field is unprotected. Colour and style are copied
                    // even when empty.
                    if (p.LongueurModifie > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.longueur))
                        prod.Longueur = p.LongueurModifie;

                    if (p.LargeurModifie > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.largeur))
                        prod.Largeur = p.LargeurModifie;

                    if (!lstChamp.Contains(Categories.ChampMAJRegroupement.couleur))
                        prod.Couleur = p.CouleurModifie;

                    if (!lstChamp.Contains(Categories.ChampMAJRegroupement.style))
                        prod.Style = p.StyleModifie;

                    if (p.NbrUniteModifie > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.nbreuniteemballage))
                        stck.NbreUnite = p.NbrUniteModifie;

                    if (p.ContenantTotalModifie > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.qtecontenanttotal))
                        stck.ContenantTotal = p.ContenantTotalModifie;

                    //Boite par palette
                    if (p.BoiteParPaletteModifie > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.boiteparpalettes))
                        stck.BoiteParPalette = p.BoiteParPaletteModifie;
                    else if ((stck.BoiteParPalette == p.BoiteParPalette || stck.BoiteParPalette == p.AncienneBoiteParPalette)
                        && !lstChamp.Contains(Categories.ChampMAJRegroupement.boiteparpalettes))
                        stck.BoiteParPalette = p.BoiteParPaletteModifie;

                    // Online sale is only switched off here, by the head office, when the line
                    // changes it from true to false. A change to true is not applied to the stock
                    // here.
                    if (estSiegeSocial && p.VenduEnLigne != p.VenduEnLigneModifie && !p.VenduEnLigneModifie)
                        stck.VenduEnLigne = p.VenduEnLigneModifie;

                    if (p.EpaisseurModifie > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.epaisseur))
                        prod.Epaisseur = p.EpaisseurModifie;

                    if (p.EnMultipleDeModifie > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.enmultiplede))
                        prod.EnMultipleDe = p.EnMultipleDeModifie;

                    if (p.PoidsModifie > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.poids))
                        prod.Poid = p.PoidsModifie;

                    if (p.UniteMesurePoidsModifie.HasValue && !lstChamp.Contains(Categories.ChampMAJRegroupement.umpoids))
                        prod.UniteMesurePoid = p.UniteMesurePoidsModifie;

                    if (!lstChamp.Contains(Categories.ChampMAJRegroupement.nontaxable))
                        prod.EstNonTaxable = p.EstNonTaxable;

                    if (p.PDSFModifie > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.pdsf))
                        prod.PDSF = p.PDSFModifie;

                    // The supplier and its transport provision follow the file unless the category
                    // protects the supplier field.
                    if (fourn != null && !lstChamp.Contains(Categories.ChampMAJRegroupement.fournisseur))
                    {
                        stck.fournisseur = fourn.Numero;

                        var detail = getDatabase2.GetProvisionTransport.GetDetail(commande, fourn.IdFournisseur, prod.categorie);

                        if (detail != null && detail.ProvisionUnitaire > 0)
                            stck.prixTransport = detail.ProvisionUnitaire;
                    }

                    // CodeSolvaria has no protection field and is always copied from the modified
                    // value.
                    prod.CodeSolvaria = p.CodeSolvariaModifie;

                    //Unité d'achat
                    if (uAchat != null && !lstChamp.Contains(Categories.ChampMAJRegroupement.emballage))
                        prod.IdUniteAchat = uAchat.id;

                    //Mise à jour unité de mesure
                    if (prod.uniteMesure != unitemesure.Id && !lstChamp.Contains(Categories.ChampMAJRegroupement.unitemesure))
                    {
                        // A new unit is applied when the current unit matches one of the line's
                        // old codes (French, English or AncienCodeUm), meaning the product still
                        // follows the file. Otherwise it is applied only when nothing is on order,
                        // on hand or available.
                        var um = getDatabase2.GetUniteVente.GetMesureParId(commande, prod.uniteMesure);

                        //L'ancienne um
                        if (um != null && ((um.Code.ToUpper() == p.UniteMesureCode.ToUpper() || um.CodeAn.ToUpper() == p.UniteMesureCode.ToUpper()
                                || um.Code.ToUpper() == p.UniteMesureModifieAn.ToUpper() || um.CodeAn.ToUpper() == p.UniteMesureModifieAn.ToUpper())
                            || (!string.IsNullOrWhiteSpace(p.AncienCodeUm) && (um.Code.ToUpper() == p.AncienCodeUm.ToUpper() || um.CodeAn.ToUpper() == p.AncienCodeUm.ToUpper()))))
                        {
                            prod.uniteMesure = unitemesure.Id;
                        }
                        else
                        {
                            var inv = getDatabase2.GetInventaire.GetInventaireParProduit(commande, prod.id, false);

                            if (inv.encommande == 0 && inv.enmain == 0 && inv.disponible == 0)
                                prod.uniteMesure = unitemesure.Id;
                        }
                    }

                    // Descriptions and private brands are refreshed from the modified values only
                    // when the category does not protect them.
                    if (!lstChamp.Contains(Categories.ChampMAJRegroupement.description))
                    {
                        if ((p.descriptionFr.ToUpper() != p.DescriptionFrModifie.ToUpper() && p.descriptionFr.ToUpper() == prod.descriptionFr.ToUpper())
                          || (!string.IsNullOrWhiteSpace(p.AncienneDescriptionFr)
                          && p.AncienneDescriptionFr.ToUpper() != p.DescriptionFrModifie.ToUpper()
                          && p.AncienneDescriptionFr.ToUpper() == prod.descriptionFr.ToUpper()))
                        {
                            prod.descriptionFr = p.DescriptionFrModifie;
                        }

                        if ((p.descriptionAn.ToUpper() != p.DescriptionAnModifie.ToUpper() && p.descriptionAn.ToUpper() == prod.descriptionAn.ToUpper())
                            || (!string.IsNullOrWhiteSpace(p.AncienneDescriptionAn)
                            && p.AncienneDescriptionAn.ToUpper() != p.DescriptionAnModifie.ToUpper()
                            && p.AncienneDescriptionAn.ToUpper() == prod.descriptionAn.ToUpper()))
                        {
                            prod.descriptionAn = p.DescriptionAnModifie;
                        }

                        prod.descriptionFr = p.DescriptionFrModifie;
                        prod.descriptionAn = p.DescriptionAnModifie;
                    }

                    if (!lstChamp.Contains(Categories.ChampMAJRegroupement.marqueprivee))
                    {
                        prod.marquePriveeFr = p.MarquePriveeFrModifie;
                        prod.marquePriveeAn = p.MarquePriveeAnModifie;
                    }

                    if (!lstChamp.Contains(Categories.ChampMAJRegroupement.collection))
                        prod.Collection = p.CollectionModifie;

                    if (!lstChamp.Contains(Categories.ChampMAJRegroupement.controleqtevendue))
                        prod.ControleQuantite = p.ControleQuantiteModifie;

                    if (!string.IsNullOrWhiteSpace(p.CupModifie) && !lstChamp.Contains(Categories.ChampMAJRegroupement.cup))
                        prod.CUP = p.CupModifie;

                    // Second retail pass after the field updates, with the same rules as above. By
                    // this point solvaRiaProduit is always set, because the status step just above
                    // inserted or updated it.
                    if (prix > 0 && !solvaRiaProduit.GelerPrix && !lstChamp.Contains(Categories.ChampMAJRegroupement.prixdetail) && module.Regroupement != 3
                        && !p.HorsProgrammeModifie)
                    {
                        stck.PrixDetail = prix;
                    }
                    else if ((solvaRiaProduit == null || !solvaRiaProduit.GelerPrix) && (!lstChamp.Contains(Categories.ChampMAJRegroupement.prixdetail) && (module.Regroupement == 3 || p.HorsProgrammeModifie)))
                    {
                        if (p.PDSFModifie > 0)
                        {
                            stck.PrixDetail = Convert.ToDouble(p.PDSFModifie);
                        }
                        else if (cout > 0 && fourn != null)
                        {
                            var gererPrixDetail = false;

                            lstMargeProfit = getDatabase2.GetCategorie.GetLstMargeProfitParFournisseur(commande, fourn.IdFournisseur);
                            var marge = lstMargeProfit.Find(pr => pr.IdCategorie == categorie.IdCategorie);
                            if (marge != null && marge.MajCout > 0)
                            {
                                stck.PrixDetail = Convert.ToDouble(Math.Round((Convert.ToDecimal(cout) * (Convert.ToDecimal(marge.MajCout.Value) + 1)), 2, MidpointRounding.AwayFromZero));
                                gererPrixDetail = true;
                            }

                            if (gererPrixDetail && stck.PrixDetail > 0 && param.Arrondir99)
                            {
                                if (stck.PrixDetail % 1 == 0)
                                    stck.PrixDetail += 0.99;
                                else
                                {
                                    stck.PrixDetail = Math.Ceiling(stck.PrixDetail);
                                    stck.PrixDetail -= 0.01;
                                }
                            }
                        }
                    }

                    // Supplier price agreement: a missing one is inserted at the file cost. For
                    // Regroupement other than 1, or out-of-program lines, an existing one is reset
                    // only when expired or never configured, and retail is recomputed without
                    // PDSF. Otherwise any difference in net price or options resets it.
                    if (cout > 0 && !solvaRiaProduit.GelerCout && fourn != null && !lstChamp.Contains(Categories.ChampMAJRegroupement.prixfournisseurnet))
                    {
                        var entente = getDatabase2.GetProduit.GetEntenteFournisseur(commande, prod.id, fourn.IdFournisseur);
                        if (entente == null)
                        {
                            entente = new Produit.EntenteFournisseur(prod.id, fourn.IdFournisseur);
                            entente.PrixFournisseurNet = Convert.ToDecimal(cout);
                            entente.Insert(commande);
                        }
                        else if (module.Regroupement != 1 || p.HorsProgrammeModifie)
                        {
                            // Expired means DateFin falls strictly before today. An agreement that
                            // ended yesterday is reset, and one ending today is not.
                            if (entente.DateFin.HasValue && entente.DateFin.Value < DateTime.Now.Date)
                            {
                                //L'entente est expirée pour au moins une journée, on set les variables au défaut.
                                entente.PrixFournisseurNet = Convert.ToDecimal(cout);
                                entente.DerniereModification = DateTime.Now;
                                entente.DateFin = null;
                                entente.DateEffective = null;
                                entente.EscompteSurPDSF = null;
                                entente.EscompteAdditionnel = null;

                                entente.UpdateEtUpdateDerniereModif(commande);
                            }
                            else if (entente.DateFin == null && entente.DateEffective == null && entente.EscompteSurPDSF == null)
                            {
                                //L'entente a été créée sans définir les options, on fait les modifications correctement
                                entente.PrixFournisseurNet = Convert.ToDecimal(cout);
                                entente.DerniereModification = DateTime.Now;
                                entente.DateFin = null;
                                entente.DateEffective = null;
                                entente.EscompteSurPDSF = null;
                                entente.EscompteAdditionnel = null;

                                entente.UpdateEtUpdateDerniereModif(commande);
                            }

                            if (p.PDSFModifie == 0)
                            {
                                var gererPrixDetail = false;

                                lstMargeProfit = getDatabase2.GetCategorie.GetLstMargeProfitParFournisseur(commande, fourn.IdFournisseur);
                                // This margin lookup also requires the margin's Fabricant to equal
                                // the product's manufacturer, with a null product manufacturer
                                // compared as empty text. The earlier lookups match by category
                                // only.
                                var marge = lstMargeProfit.Find(pr => pr.IdCategorie == prod.categorie && pr.Fabricant == (prod == null ? string.Empty : prod.Fabricant ?? string.Empty));
                                if (marge != null && (marge.MajCout ?? 0) > 0)
                                {
                                    if (marge != null && marge.MajCout.HasValue && marge.MajCout.Value > 0)
                                    {
                                        stck.PrixDetail = Convert.ToDouble(Math.Round((Convert.ToDecimal(cout) * (Convert.ToDecimal(marge.MajCout.Value) + 1)), 2, MidpointRounding.AwayFromZero));
                                        gererPrixDetail = true;
                                    }
                                }

                                if (gererPrixDetail && stck.PrixDetail > 0 && param.Arrondir99)
                                {
                                    if (stck.PrixDetail % 1 == 0)
                                        stck.PrixDetail += 0.99;
                                    else
                                    {
                                        stck.PrixDetail = Math.Ceiling(stck.PrixDetail);
                                        stck.PrixDetail -= 0.01;
                                    }
                                }
                            }
                        }
                        else if (entente.PrixFournisseurNet != Convert.ToDecimal(cout) || entente.DateFin != null || entente.DateEffective != null
                            || entente.EscompteSurPDSF != null || entente.EscompteAdditionnel != null)
                        {
                            //L'entente a été modifiée donc on update tout.
                            entente.PrixFournisseurNet = Convert.ToDecimal(cout);
                            entente.DateFin = null;
                            entente.DateEffective = null;
                            entente.EscompteSurPDSF = null;
                            entente.EscompteAdditionnel = null;
                            entente.DerniereModification = DateTime.Now;
                            entente.UpdateEtUpdateDerniereModif(commande);
                        }

                        // For one fixed category label under Regroupement 1, agreements at the
                        // same cost are also kept for three fixed supplier numbers. Each number is
                        // resolved by Numero, CleTri or mapping, and one that cannot be found
                        // writes a fournisseur error without stopping the line.
                        if (module.Regroupement == 1 && (p.CategorieModifie == "SCHLUTER" || p.CategorieModifieAn == "SCHLUTER"))
                        {
                            // Numero is compared upper-cased, while CleTri must match exactly.
                            var fournCent = lstFournisseursActif.Find(f => f.Numero.ToUpper() == "CENTURA" || f.CleTri == "CENTURA");
                            var fournCer = lstFournisseursActif.Find(f => f.Numero.ToUpper() == "FENVEVIO" || f.CleTri == "FENVEVIO");
                            var fournPro = lstFournisseursActif.Find(f => f.Numero.ToUpper() == "PROSOL" || f.CleTri == "PROSOL");

                            if (fournCent == null)
                            {
                                var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == "CENTURA");

                                if (referencement != null)
                                    fournCent = lstFournisseurs.Find(f => f.IdFournisseur == referencement.IdEntiteRensatix);

                                if (fournCent == null)
                                {
                                    var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                        , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorieFr : categorieAn
                                        , info.Langue == Parametre.Langue.francais ? unitemesurecode : unitemesurecodeAn,
                                        "CENTURA", Erreur.Type.fournisseur);
                                    err.Insert(commande);
                                }
                            }

                            if (fournCer == null)
                            {
                                var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == "FENVEVIO");

                                if (referencement != null)
                                    fournCer = lstFournisseurs.Find(f => f.IdFournisseur == referencement.IdEntiteRensatix);

                                if (fournCer == null)
                                {
                                    var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                                         , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorieFr : categorieAn
                                                         , info.Langue == Parametre.Langue.francais ? unitemesurecode : unitemesurecodeAn,
                                                         "FENVEVIO", Erreur.Type.fournisseur);
                                    err.Insert(commande);
                                }
                            }

                            if (fournPro == null)
                            {
                                var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == "PROSOL");

                                if (referencement != null)
                                    fournPro = lstFournisseurs.Find(f => f.IdFournisseur == referencement.IdEntiteRensatix);

                                if (fournPro == null)
                                {
                                    var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                                             , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorieFr : categorieAn
                                                             , info.Langue == Parametre.Langue.francais ? unitemesurecode : unitemesurecodeAn,
                                                             "PROSOL", Erreur.Type.fournisseur);
                                    err.Insert(commande);
                                }
                            }

                            // The main supplier is skipped so its agreement, already handled
                            // above, is not reset by CreerEntenteFournisseur.
                            if (fournCent != null && fournCent.IdFournisseur != fourn.IdFournisseur)
                                CreerEntenteFournisseur(commande, prod, fournCent, Convert.ToDecimal(cout));

                            if (fournCer != null && fournCer.IdFournisseur != fourn.IdFournisseur)
                                CreerEntenteFournisseur(commande, prod, fournCer, Convert.ToDecimal(cout));

                            if (fournPro != null && fournPro.IdFournisseur != fourn.IdFournisseur)
                                CreerEntenteFournisseur(commande, prod, fournPro, Convert.ToDecimal(cout));
                        }
                    }

                    // The head office writes the purchase cost once more after the agreement
                    // logic, unless cost is frozen or the net supplier price is protected.
                    if (estSiegeSocial && cout > 0 && !solvaRiaProduit.GelerCout && !lstChamp.Contains(Categories.ChampMAJRegroupement.prixfournisseurnet))
                        stck.coutAchat = cout;

                    // The product is saved before its stock. For stock-generating categories the
                    // new retail price is then spread to every stock of the product, unless retail
                    // is protected.
                    Produit.EnregistrerProduitDB(prod, commande);
                    Stock.EnregistrerStockDBSolvaria(stck, categorie, commande);

                    if (categorie.ModeDeReservation == Categories.ModeReservation.genereStock
                        && !lstChamp.Contains(Categories.ChampMAJRegroupement.prixdetail))
                    {
                        Stock.UpdatePrixDetailSurTousLesStock2(commande, prod.id, stck.PrixDetail);
                    }

                    // For manufacturer-priced lines (PDSF given, Regroupement 3 or out-of-program)
                    // without an EscPrix margin, an expired agreement loses its dates and
                    // discounts. An inventory movement records the reset, with the date written
                    // day-first in French and month-first in English.
                    if (p.PDSFModifie > 0 && (module.Regroupement == 3 || p.HorsProgrammeModifie) && fourn != null)
                    {
                        //Produit manufacturier, on ne touche donc pas à la marge
                        lstMargeProfit = getDatabase2.GetCategorie.GetLstMargeProfitParFournisseur(commande, fourn.IdFournisseur);
                        var marge = lstMargeProfit.Find(pr => pr.IdCategorie == categorie.IdCategorie);
                        if (marge == null || (marge != null && (marge.EscPrix ?? 0) == 0))
                        {
                            var entente = getDatabase2.GetProduit.GetEntenteFournisseur(commande, prod.id, fourn.IdFournisseur);
                            if (entente != null && entente.DateFin.HasValue && entente.DateFin.Value < DateTime.Now)
                            {
                                string txt = "Réinitialisation de l'entente de prix car elle est expirée depuis " + entente.DateFin.Value.ToString("dd/MM/yyyy");

                                if (info.Langue == Parametre.Langue.anglais)
                                    txt = "Price agreement reset because it is expired since " + entente.DateFin.Value.ToString("MM/dd/yyyy");

                                entente.DateFin = null;
                                entente.DateEffective = null;
                                entente.DerniereModification = DateTime.Now;
                                entente.EscompteSurPDSF = null;
                                entente.EscompteAdditionnel = null;
                                entente.UpdateEtUpdateDerniereModif(commande);

                                var mvmInv = new MouvementInv(prod.id, stck.id, string.Empty, txt, 0,
                                    MouvementInv.Provenance.synchroRegroupement, MouvementInv.ActionPosee.modifier, idSuccursale);
                                mvmInv.InsertDuMobile2(commande, idUsager);
                            }
                        }
                    }

                    // One modification movement per product, labelled with the update number and
                    // type.
                    InsertMouvementInv(commande, prod, stck, succursale.numero, produit.TypeDeMiseAJour, false, info, idUsager, produit.numUpdate.ToString());
                }
                else if (produit.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.nouveau)
                {
                    // New-product files for a product that already exists. Matching and error
                    // rules are the same as for modifications, but they use the line's update
                    // category and its plain field values.
                    var numerofournisseur = p.NumeroFournisseur;
                    var categorieFr = p.CategorieDescriptionFrUpdate;
                    var categorieAn = p.CategorieDescriptionAnUpdate;
                    var unitemesurecode = p.UniteMesureCode;
                    var unitemesurecodeAn = p.UniteMesureModifieAn;

                    var categorie = lstCategories.Find(c => c.DescriptionFr.ToUpper() == categorieFr.ToUpper()
                    || c.DescriptionAn.ToUpper() == categorieAn.ToUpper());
                    var unitemesure = lstUnitesVente.Find(u => u.Code.ToUpper() == unitemesurecode.ToUpper()
                    || u.CodeAn.ToUpper() == unitemesurecode.ToUpper() || u.Code.ToUpper() == unitemesurecodeAn.ToUpper()
                    || u.CodeAn.ToUpper() == unitemesurecodeAn.ToUpper());
                    var fourn = lstFournisseursActif.Find(f => !string.IsNullOrWhiteSpace(numerofournisseur) && f.Numero.ToUpper() == numerofournisseur.ToUpper());

                    //UAchat
                    var uAchat = lstUachats.Find(u => u.descriptionAn.ToUpper() == p.UniteAchatModifie.ToUpper()
                   || u.descriptionFr == p.UniteAchatModifie.ToUpper());

                    //Si on trouve pas les correspondances, on enregistre l'erreur en DB pour
                    //forcer l'user à indiquer les bonnes valeurs
                    if (categorie == null || module.Regroupement != 1)
                    {
                        var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.categorie && (r.ValeurXml.ToUpper() == categorieFr.ToUpper() || r.ValeurXml.ToUpper() == categorieAn.ToUpper()));

                        if (referencement != null)
                            categorie = lstCategories.Find(c => c.IdCategorie == referencement.IdEntiteRensatix);
                    }

                    if (unitemesure == null || module.Regroupement != 1)
                    {
                        var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.um && (r.ValeurXml.ToUpper() == unitemesurecode.ToUpper()
                            || r.ValeurXml.ToUpper() == unitemesurecodeAn.ToUpper()));

                        if (referencement != null)
                            unitemesure = lstUnitesVente.Find(u => u.Id == referencement.IdEntiteRensatix);
                    }

                    if ((fourn == null || module.Regroupement != 1) && !string.IsNullOrWhiteSpace(numerofournisseur))
                    {
                        var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == numerofournisseur.ToUpper());

                        if (referencement != null)
                            fourn = lstFournisseurs.Find(f => f.IdFournisseur == referencement.IdEntiteRensatix);
                    }

                    if (categorie == null)
                    {
                        var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                                     , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorieFr : categorieAn
                                                     , info.Langue == Parametre.Langue.francais ? unitemesurecode : unitemesurecodeAn,
                                                     numerofournisseur, Erreur.Type.categorie);
                        err.Insert(commande);
                    }

                    if (unitemesure == null)
                    {
                        var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                                     , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorieFr : categorieAn
                                                     , info.Langue == Parametre.Langue.francais ? unitemesurecode : unitemesurecodeAn,
                                                     numerofournisseur, Erreur.Type.um);
                        err.Insert(commande);
                    }

                    if (fourn == null && !string.IsNullOrWhiteSpace(numerofournisseur))
                    {
                        var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                                     , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorieFr : categorieAn
                                                     , info.Langue == Parametre.Langue.francais ? unitemesurecode : unitemesurecodeAn,
                                                     numerofournisseur, Erreur.Type.fournisseur);
                        err.Insert(commande);
                    }

                    if (categorie == null || unitemesure == null)
                        return;

                    if (fourn == null && module.Regroupement != 1)
                        return;

                    var lstMargeProfit = new List<Categories.MargeProfit>();

                    // Same category-change rule as for modifications: the file's category is taken
                    // only if the reservation mode is unchanged.
                    if (prod.categorie != categorie.IdCategorie && !lstChamp.Contains(Categories.ChampMAJRegroupement.categorie))
                    {
                        //Si la catégorie actuelle est pas dans la liste des catégories
                        if (scat == null)
                        {
                            prod.categorie = categorie.IdCategorie;
                        }
                        else
                        {
                            if (scat.ModeDeReservation == categorie.ModeDeReservation)
                            {
                                //Si le magasin a la catégorie voulue avec le même mode réservation, on l'assigne
                                prod.categorie = categorie.IdCategorie;
                            }
                            else
                            {
                                categorie = scat; //On garde l'ancienne categorie
                            }
                        }
                    }

                    //Stock
                    var stck = getDatabase2.GetStock.GetStockParIdProduit(commande, prod.id);

                    var prix = p.PrixModifie > 0 ? Convert.ToDouble(p.PrixModifie)
                            : Convert.ToDouble(p.PrixUpdate);
                    var cout = p.CoutModifie > 0 ? Convert.ToDouble(p.CoutModifie)
                            : Convert.ToDouble(p.CoutUpdate);

                    //Modifer la réservation
                    if (categorie.ModeDeReservation != Categories.ModeReservation.genereStock)
                    {
                        if (stck == null)
                        {
                            stck = RecreerStockSiNullParErreur(commande, p, prod, categorie, fourn, produit.DateEntreeVigueurSolvaria.Date
                                , produit.TypeDeMiseAJour);
                        }

                        // For new-product files the head office moves cost without the freeze and
                        // grouping checks used for modifications. Only the protection list gates
                        // it.
                        if (estSiegeSocial && !lstChamp.Contains(Categories.ChampMAJRegroupement.prixfournisseurnet))
                        {
                            stck.DernierCout = stck.coutAchat;
                            stck.coutAchat = cout;
                        }

                        if (!lstChamp.Contains(Categories.ChampMAJRegroupement.prixdetail) && module.Regroupement != 3 && !p.HorsProgrammeModifie)
                            stck.PrixDetail = prix;

                        if (p.ContenantTotal > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.qtecontenanttotal))
                            stck.ContenantTotal = p.ContenantTotal;

                        // Average cost follows the new purchase cost only when nothing is on hand
                        // or on order.
                        if (categorie.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible
                            && prod.coutMoyen != stck.coutAchat && estSiegeSocial)
                        {
                            var etatInventaire = getDatabase2.GetInventaire.GetInventaireParProduit(commande, prod.id, false);

                            if (etatInventaire.enmain == 0 && etatInventaire.encommande == 0)
                                prod.coutMoyen = stck.coutAchat;
                        }
                    }
                    else
                    {
                        // Same choice as for modifications between creating a stock numbered 1 and
                        // reusing the latest stock, without the freeze case.
                        Entites.Stock nouvStock = getDatabase2.GetFacturation.GetDernierStockPourProduit(commande, prod.id);

                        //Soit le stock est nul , soit son fournisseur est different
                        if (nouvStock == null || (nouvStock != null && nouvStock.numero != 1
                            && fourn != null && fourn.Numero != nouvStock.fournisseur && !lstChamp.Contains(Categories.ChampMAJRegroupement.fournisseur)))
                        {
                            //Recréer stock en copiant les infos
                            stck = new Stock();
                            stck.idProduit = prod.id;
                            stck.numero = 1;
                            stck.dateDebut = produit.DateEntreeVigueurSolvaria;

                            if (nouvStock != null)
                            {
                                stck.PrixDetail = nouvStock.PrixDetail;
                                stck.coutAchat = nouvStock.coutAchat;
                                stck.DernierCout = nouvStock.DernierCout;
                            }
                            if (nouvStock == null)
                            {
                                stck.DernierCout = stck.coutAchat;
                                stck.coutAchat = cout;
                            }
                            if (nouvStock == null)
                                stck.PrixDetail = prix;

                            if (p.ContenantTotal > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.qtecontenanttotal))
                                stck.ContenantTotal = p.ContenantTotal;

                            if (p.ContenantTotal > 0)
                                stck.ContenantTotal = p.ContenantTotal;

                            if (nouvStock != null)
                            {
                                stck.NbreUnite = nouvStock.NbreUnite;
                                stck.ContenantTotal = nouvStock.ContenantTotal;
                            }

                            RENSATIX.Comptabilite.Fournisseur fourn_ = null;

                            if (!string.IsNullOrWhiteSpace(numerofournisseur))
                                fourn_ = lstFournisseursActif.Find(f => f.Numero == numerofournisseur);

                            if (fourn_ == null && !string.IsNullOrWhiteSpace(numerofournisseur))
                            {
                                var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == numerofournisseur.ToUpper());

                                if (referencement != null)
                                    fourn_ = lstFournisseurs.Find(f => f.IdFournisseur == referencement.IdEntiteRensatix);
                            }

                            if (fourn_ != null)
                            {
                                stck.fournisseur = fourn_.Numero;

                                var detail = getDatabase2.GetProvisionTransport.GetDetail(commande, fourn_.IdFournisseur, prod.categorie);

                                if (detail != null && detail.ProvisionUnitaire > 0)
                                    stck.prixTransport = detail.ProvisionUnitaire;
                            }
                        }
                        else if (nouvStock != null)
                        {
                            stck = nouvStock;
                        }

                        if (stck == null)
                        {
                            stck = RecreerStockSiNullParErreur(commande, p, prod, categorie, fourn, produit.DateEntreeVigueurSolvaria.Date
                                , produit.TypeDeMiseAJour);
                        }
                    }

                    // Packaging values come from the plain fields NbrUnite, ContenantTotal and
                    // BoiteParPalette, each only when positive and unprotected.
                    if (p.NbrUnite > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.nbreuniteemballage))
                        stck.NbreUnite = p.NbrUnite;

                    if (p.ContenantTotal > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.qtecontenanttotal))
                        stck.ContenantTotal = p.ContenantTotal;

                    if (p.BoiteParPalette > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.boiteparpalettes))
                        stck.BoiteParPalette = p.BoiteParPalette;

                    // The transport provision is also gated by the supplier protection, so a
                    // protected supplier keeps its current provision.
                    if (fourn != null)
                    {
                        if (!lstChamp.Contains(Categories.ChampMAJRegroupement.fournisseur))
                            stck.fournisseur = fourn.Numero;

                        var detail = getDatabase2.GetProvisionTransport.GetDetail(commande, fourn.IdFournisseur, prod.categorie);
                        if (detail != null && detail.ProvisionUnitaire > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.fournisseur))
                            stck.prixTransport = detail.ProvisionUnitaire;

                        // For Regroupement 3 or out-of-program lines, an existing agreement keeps
                        // its options. It only receives the new net price when expired or never
                        // configured (no end and no effective date).
                        if (cout > 0)
                        {
                            var entente = getDatabase2.GetProduit.GetEntenteFournisseur(commande, prod.id, fourn.IdFournisseur);
                            if (entente == null)
                            {
                                entente = new Produit.EntenteFournisseur(prod.id, fourn.IdFournisseur);
                                entente.PrixFournisseurNet = Convert.ToDecimal(cout);
                                entente.Insert(commande);
                            }
                            else if (module.Regroupement == 3 || p.HorsProgrammeModifie)
                            {
                                if ((entente.DateFin.HasValue && entente.DateFin.Value < DateTime.Now.Date)
                                    || (entente.DateFin == null && entente.DateEffective == null))
                                {
                                    //L'entente est expirée pour au moins une journée ou elle a été créée sans définir les options
                                    entente.PrixFournisseurNet = Convert.ToDecimal(cout);
                                    entente.DerniereModification = DateTime.Now;
                                    entente.UpdateEtUpdateDerniereModif(commande);
                                }
                            }
                            else if (entente.PrixFournisseurNet != Convert.ToDecimal(cout) || entente.DateFin != null || entente.DateEffective != null
                                    || entente.EscompteSurPDSF != null || entente.EscompteAdditionnel != null)
                            {
                                //L'entente a été modifiée donc on update tout.
                                entente.PrixFournisseurNet = Convert.ToDecimal(cout);
                                entente.DateFin = null;
                                entente.DateEffective = null;
                                entente.EscompteSurPDSF = null;
                                entente.EscompteAdditionnel = null;
                                entente.DerniereModification = DateTime.Now;
                                entente.UpdateEtUpdateDerniereModif(commande);
                            }

                            // Same three fixed suppliers as in the modification branch, each
                            // receiving an agreement at the file cost.
                            if (module.Regroupement == 1 && (p.CategorieModifie == "SCHLUTER" || p.CategorieModifieAn == "SCHLUTER"))
                            {
                                var fournCent = lstFournisseursActif.Find(f => f.Numero.ToUpper() == "CENTURA" || f.CleTri == "CENTURA");
                                var fournCer = lstFournisseursActif.Find(f => f.Numero.ToUpper() == "FENVEVIO" || f.CleTri == "FENVEVIO");
                                var fournPro = lstFournisseursActif.Find(f => f.Numero.ToUpper() == "PROSOL" || f.CleTri == "PROSOL");

                                if (fournCent == null)
                                {
                                    var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == "CENTURA");

                                    if (referencement != null)
                                        fournCent = lstFournisseurs.Find(f => f.IdFournisseur == referencement.IdEntiteRensatix);

                                    if (fournCent == null)
                                    {
                                        var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                            , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorieFr : categorieAn
                                            , info.Langue == Parametre.Langue.francais ? unitemesurecode : unitemesurecodeAn,
                                            "CENTURA", Erreur.Type.fournisseur);
                                        err.Insert(commande);
                                    }
                                }

                                if (fournCer == null)
                                {
                                    var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == "FENVEVIO");

                                    if (referencement != null)
                                        fournCer = lstFournisseurs.Find(f => f.IdFournisseur == referencement.IdEntiteRensatix);

                                    if (fournCer == null)
                                    {
                                        var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                                             , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorieFr : categorieAn
                                                             , info.Langue == Parametre.Langue.francais ? unitemesurecode : unitemesurecodeAn,
                                                             "FENVEVIO", Erreur.Type.fournisseur);
                                        err.Insert(commande);
                                    }
                                }

                                if (fournPro == null)
                                {
                                    var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == "PROSOL");

                                    if (referencement != null)
                                        fournPro = lstFournisseurs.Find(f => f.IdFournisseur == referencement.IdEntiteRensatix);

                                    if (fournPro == null)
                                    {
                                        var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                                                 , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorieFr : categorieAn
                                                                 , info.Langue == Parametre.Langue.francais ? unitemesurecode : unitemesurecodeAn,
                                                                 "PROSOL", Erreur.Type.fournisseur);
                                        err.Insert(commande);
                                    }
                                }

                                if (fournCent != null && fournCent.IdFournisseur != fourn.IdFournisseur)
                                    CreerEntenteFournisseur(commande, prod, fournCent, Convert.ToDecimal(cout));

                                if (fournCer != null && fournCer.IdFournisseur != fourn.IdFournisseur)
                                    CreerEntenteFournisseur(commande, prod, fournCer, Convert.ToDecimal(cout));

                                if (fournPro != null && fournPro.IdFournisseur != fourn.IdFournisseur)
                                    CreerEntenteFournisseur(commande, prod, fournPro, Convert.ToDecimal(cout));
                            }
                        }
                    }

                    // Retail is set last, after the stock fields, so it overrides a price copied
                    // from a previous stock.
                    if (!lstChamp.Contains(Categories.ChampMAJRegroupement.prixdetail) && module.Regroupement != 3 && !p.HorsProgrammeModifie)
                        stck.PrixDetail = prix;
                    else if (!lstChamp.Contains(Categories.ChampMAJRegroupement.prixdetail) && (module.Regroupement == 3 || p.HorsProgrammeModifie))
                    {
                        if (p.PDSFModifie > 0)
                        {
                            stck.PrixDetail = Convert.ToDouble(p.PDSFModifie);
                        }
                        else if (cout > 0 && fourn != null)
                        {
                            var gererPrixDetail = true;

                            lstMargeProfit = getDatabase2.GetCategorie.GetLstMargeProfitParFournisseur(commande, fourn.IdFournisseur);
                            var marge = lstMargeProfit.Find(pr => pr.IdCategorie == categorie.IdCategorie);
                            if (marge != null && marge.MajCout > 0)
                            {
                                stck.PrixDetail = Convert.ToDouble(Math.Round((Convert.ToDecimal(cout) * (Convert.ToDecimal(marge.MajCout.Value) + 1)), 2, MidpointRounding.AwayFromZero));
                                gererPrixDetail = true;
                            }

                            if (gererPrixDetail && stck.PrixDetail > 0 && param.Arrondir99)
                            {
                                if (stck.PrixDetail % 1 == 0)
                                    stck.PrixDetail += 0.99;
                                else
                                {
                                    stck.PrixDetail = Math.Ceiling(stck.PrixDetail);
                                    stck.PrixDetail -= 0.01;
                                }
                            }
                        }
                    }

                    if (estSiegeSocial && cout > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.prixfournisseurnet))
                        stck.coutAchat = cout;

                    // The stock is saved before the product in this branch. The product fields
                    // below are written afterwards by EnregistrerProduitDB.
                    Stock.EnregistrerStockDBSolvaria(stck, categorie, commande);

                    if (categorie.ModeDeReservation == Categories.ModeReservation.genereStock
                        && !lstChamp.Contains(Categories.ChampMAJRegroupement.prixdetail))
                    {
                        Stock.UpdatePrixDetailSurTousLesStock2(commande, prod.id, stck.PrixDetail);
                    }

                    // The movement is recorded against the stock just saved.
                    InsertMouvementInv(commande, prod, stck, succursale.numero, produit.TypeDeMiseAJour, false, info, idUsager, produit.numUpdate.ToString());

                    if (p.Longueur > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.longueur))
                        prod.Longueur = p.Longueur;

                    if (p.Largeur > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.largeur))
                        prod.Largeur = p.Largeur;

                    if (!lstChamp.Contains(Categories.ChampMAJRegroupement.couleur))
                        prod.Couleur = p.Couleur;

                    if (!lstChamp.Contains(Categories.ChampMAJRegroupement.style))
                        prod.Style = p.Style;

                    // Same unit-change rule as for modifications: the unit follows the file when
                    // the current unit is one of the line's old codes, or when no quantity is
                    // held.
                    if (prod.uniteMesure != unitemesure.Id && !lstChamp.Contains(Categories.ChampMAJRegroupement.unitemesure))
                    {
                        var um = getDatabase2.GetUniteVente.GetMesureParId(commande, prod.uniteMesure);

                        //L'ancienne um
                        if (um != null && ((um.Code.ToUpper() == p.UniteMesureCode.ToUpper() || um.CodeAn.ToUpper() == p.UniteMesureCode.ToUpper()
                                || um.Code.ToUpper() == p.UniteMesureModifieAn.ToUpper() || um.CodeAn.ToUpper() == p.UniteMesureModifieAn.ToUpper())
                            || (!string.IsNullOrWhiteSpace(p.AncienCodeUm) && (um.Code.ToUpper() == p.AncienCodeUm.ToUpper() || um.CodeAn.ToUpper() == p.AncienCodeUm.ToUpper()))))
                        {
                            prod.uniteMesure = unitemesure.Id;
                        }
                        else
                        {
                            var inv = getDatabase2.GetInventaire.GetInventaireParProduit(commande, prod.id, false);

                            if (inv.encommande == 0 && inv.enmain == 0 && inv.disponible == 0)
                                prod.uniteMesure = unitemesure.Id;
                        }
                    }

                    if (uAchat != null && !lstChamp.Contains(Categories.ChampMAJRegroupement.emballage))
                        prod.IdUniteAchat = uAchat.id;

                    if (!lstChamp.Contains(Categories.ChampMAJRegroupement.collection))
                        prod.Collection = p.Collection;

                    if (!lstChamp.Contains(Categories.ChampMAJRegroupement.controleqtevendue))
                        prod.ControleQuantite = p.ControleQuantite;

                    if (!lstChamp.Contains(Categories.ChampMAJRegroupement.description))
                    {
                        if ((p.descriptionFr.ToUpper() != p.DescriptionFrModifie.ToUpper() && p.descriptionFr.ToUpper() == prod.descriptionFr.ToUpper())
                          || (!string.IsNullOrWhiteSpace(p.AncienneDescriptionFr)
                          && p.AncienneDescriptionFr.ToUpper() != p.DescriptionFrModifie.ToUpper()
                          && p.AncienneDescriptionFr.ToUpper() == prod.descriptionFr.ToUpper()))
                        {
                            prod.descriptionFr = p.DescriptionFrModifie;
                        }

                        if ((p.descriptionAn.ToUpper() != p.DescriptionAnModifie.ToUpper() && p.descriptionAn.ToUpper() == prod.descriptionAn.ToUpper())
                            || (!string.IsNullOrWhiteSpace(p.AncienneDescriptionAn)
                            && p.AncienneDescriptionAn.ToUpper() != p.DescriptionAnModifie.ToUpper()
                            && p.AncienneDescriptionAn.ToUpper() == prod.descriptionAn.ToUpper()))
                        {
                            prod.descriptionAn = p.DescriptionAnModifie;
                        }

                        prod.descriptionFr = p.DescriptionFrModifie;
                        prod.descriptionAn = p.DescriptionAnModifie;
                    }

                    if (!lstChamp.Contains(Categories.ChampMAJRegroupement.marqueprivee))
                    {
                        prod.marquePriveeFr = p.MarquePriveeFrModifie;
                        prod.marquePriveeAn = p.MarquePriveeAnModifie;
                    }

                    if (p.PDSFModifie > 0 && !lstChamp.Contains(Categories.ChampMAJRegroupement.pdsf))
                        prod.PDSF = p.PDSFModifie;

                    prod.CodeSolvaria = p.CodeSolvariaModifie;

                    // Any withdrawal status is cleared for new-product lines unless the category
                    // protects discontinued or withdrawn status, since the product is being
                    // offered again.
                    solvaRiaProduit = getDatabase2.GetSolvaRia.GetProduitSolvaria(commande, prod.id);
                    if (solvaRiaProduit == null)
                    {
                        solvaRiaProduit = new Produit.ProduitSolvaria(prod.id, p.statut, p.DateRetrait
                            , false, false, true, p.VenduEnLigneModifie)
                        {
                            HorsProgramme = p.HorsProgrammeModifie,
                            ConceptF = p.ConceptFModifie
                        };
                        if (!lstChamp.Contains(Categories.ChampMAJRegroupement.discontinueretrait))
                        {
                            solvaRiaProduit.StatutRetrait = Produit.StatutSolvaria.nonApplicable;
                            solvaRiaProduit.DateRetrait = null;
                        }

                        solvaRiaProduit.Insert(commande);
                    }
                    else
                    {
                        if (solvaRiaProduit.StatutRetrait != Produit.StatutSolvaria.nonApplicable)
                        {
                            if ((!solvaRiaProduit.DateRetrait.HasValue || solvaRiaProduit.DateRetrait.Value.Date < produit.DateGenere)
                                && !produit.DescriptionSolvaria.Contains("*Auto*"))
                            {
                                solvaRiaProduit.StatutRetrait = p.statut;
                                solvaRiaProduit.DateRetrait = p.DateRetrait;
                            }
                        }
                        else
                        {
                            solvaRiaProduit.StatutRetrait = p.statut;
                            solvaRiaProduit.DateRetrait = p.DateRetrait;
                        }

                        if (!lstChamp.Contains(Categories.ChampMAJRegroupement.discontinueretrait))
                        {
                            solvaRiaProduit.StatutRetrait = Produit.StatutSolvaria.nonApplicable;
                            solvaRiaProduit.DateRetrait = null;
                        }

                        solvaRiaProduit.ProduitBanniere = true;
                        solvaRiaProduit.SeVendEnLigne = p.VenduEnLigneModifie;
                        solvaRiaProduit.HorsProgramme = p.HorsProgrammeModifie;
                        solvaRiaProduit.ConceptF = p.ConceptFModifie;
                        solvaRiaProduit.UpdateStatutEtBanniere(commande);
                    }

                    // Product fields are saved after the status row. The movement then uses the
                    // latest stock read back from the database.
                    Produit.EnregistrerProduitDB(prod, commande);

                    InsertMouvementInv(commande, prod, getDatabase2.GetStock.GetDernierStockPourUnProduit(commande, prod.id), succursale.numero, produit.TypeDeMiseAJour, false,
                        info, idUsager, produit.numUpdate.ToString());
                }
                else if (produit.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.retrait)
                {
                    // Withdrawal files: unless protected, the status row becomes discontinue or
                    // retire from the line's flags, with Discontinue winning when both are set.
                    // The date is the header's effective date, replaced by the line's DateRetrait
                    // on existing rows.
                    if (lstChamp.Contains(Categories.ChampMAJRegroupement.discontinueretrait))
                        return;

                    solvaRiaProduit = getDatabase2.GetSolvaRia.GetProduitSolvaria(commande, prod.id);

                    if (solvaRiaProduit == null)
                    {
                        solvaRiaProduit = new Produit.ProduitSolvaria(prod.id, Produit.StatutSolvaria.nonApplicable, null, false, false, true, p.VenduEnLigneModifie);

                        if (p.Discontinue)
                        {
                            solvaRiaProduit.StatutRetrait = Produit.StatutSolvaria.discontinue;
                            solvaRiaProduit.DateRetrait = produit.DateEntreeVigueurSolvaria;
                            solvaRiaProduit.SeVendEnLigne = false;
                        }
                        else if (p.Retire)
                        {
                            solvaRiaProduit.StatutRetrait = Produit.StatutSolvaria.retire;
                            solvaRiaProduit.DateRetrait = produit.DateEntreeVigueurSolvaria;
                            solvaRiaProduit.SeVendEnLigne = false;
                        }

                        solvaRiaProduit.HorsProgramme = p.HorsProgrammeModifie;
                        solvaRiaProduit.ConceptF = p.ConceptFModifie;
                        solvaRiaProduit.Insert(commande);
                    }
                    else
                    {
                        // SeVendEnLigne first takes the line's value, then is forced to false when
                        // the line is discontinued or retired.
                        solvaRiaProduit.SeVendEnLigne = p.VenduEnLigneModifie;

                        if (p.Discontinue)
                        {
                            solvaRiaProduit.StatutRetrait = Produit.StatutSolvaria.discontinue;
                            solvaRiaProduit.DateRetrait = produit.DateEntreeVigueurSolvaria;

                            if (p.DateRetrait.HasValue)
                                solvaRiaProduit.DateRetrait = p.DateRetrait;

                            solvaRiaProduit.SeVendEnLigne = false;
                        }
                        else if (p.Retire)
                        {
                            solvaRiaProduit.StatutRetrait = Produit.StatutSolvaria.retire;
                            solvaRiaProduit.DateRetrait = produit.DateEntreeVigueurSolvaria;

                            if (p.DateRetrait.HasValue)
                                solvaRiaProduit.DateRetrait = p.DateRetrait;

                            solvaRiaProduit.SeVendEnLigne = false;
                        }

                        solvaRiaProduit.ProduitBanniere = true;
                        solvaRiaProduit.HorsProgramme = p.HorsProgrammeModifie;
                        solvaRiaProduit.ConceptF = p.ConceptFModifie;
                        solvaRiaProduit.UpdateStatutEtBanniere(commande);
                    }

                    InsertMouvementInv(commande, prod, getDatabase2.GetStock.GetDernierStockPourUnProduit(commande, prod.id), succursale.numero, produit.TypeDeMiseAJour, false,
                        info, idUsager, produit.numUpdate.ToString());

                    // Every stock of the product is marked not sold online, even when the line was
                    // flagged neither discontinued nor retired.
                    getDatabase2.GetStock.UpdateEnLigneParIdProduit(commande, prod.id, false);
                }
                else if (produit.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.promotion)
                {
                    // Promotion cost follows the modified-else-update rule, while the promotion
                    // price is PrixModifie as given. The cost promotion end falls back to the sale
                    // end AuPromotion when FinPromoCoutant is empty.
                    if (lstChamp.Contains(Categories.ChampMAJRegroupement.promotion))
                        return;

                    var coutPromotion = p.CoutModifie > 0 ? Convert.ToSingle(p.CoutModifie) : Convert.ToSingle(p.CoutUpdate);
                    var finPromoCoutant = p.FinPromoCoutant.HasValue ? p.FinPromoCoutant.Value : p.AuPromotion;

                    prod.UpdatePromotion(commande, coutPromotion, Convert.ToSingle(p.PrixModifie), p.DuPromotion, p.AuPromotion, finPromoCoutant);

                    InsertMouvementInv(commande, prod, getDatabase2.GetStock.GetDernierStockPourUnProduit(commande, prod.id), succursale.numero, produit.TypeDeMiseAJour, false,
                        info, idUsager, produit.numUpdate.ToString());
                }
                else if (produit.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.changementcode)
                {
                    // Renaming is skipped when protected, when the new number equals the old one
                    // ignoring case, or when a product with the new number already exists.
                    // Otherwise the product keeps its id and takes the upper-cased new number.
                    if (lstChamp.Contains(Categories.ChampMAJRegroupement.changementcodeproduit))
                        return;

                    if (p.NumeroProduitModifie.ToUpper() == p.numero.ToUpper())
                        return;

                    //Produit déjà existant donc on ne fait rien
                    if (getDatabase2.GetProduit.GetProduitParNumero(commande, p.NumeroProduitModifie) != null)
                        return;

                    prod.UpdateNumero(commande, p.NumeroProduitModifie.ToUpper());

                    InsertMouvementInv(commande, prod, getDatabase2.GetStock.GetDernierStockPourUnProduit(commande, prod.id), succursale.numero, produit.TypeDeMiseAJour, false,
                        info, idUsager, produit.numUpdate.ToString());
                }
            }
            else
            {
                // No local product matched, so one is built from the line. For modification files,
                // the modified supplier, unit and category are used.
                var numerofournisseur = p.NumeroFournisseur;
                var categorieFr = p.CategorieDescriptionFrUpdate;
                var categorieAn = p.CategorieDescriptionAnUpdate;
                var unitemesurecode = p.UniteMesureCode;
                var unitemesurecodeAn = p.UniteMesureModifieAn;

                var categorie = lstCategories.Find(c => c.DescriptionFr.ToUpper() == categorieFr.ToUpper()
                || c.DescriptionAn.ToUpper() == categorieAn.ToUpper());
                var unitemesure = lstUnitesVente.Find(u => u.Code.ToUpper() == unitemesurecode.ToUpper()
                || u.CodeAn.ToUpper() == unitemesurecode.ToUpper() || u.Code.ToUpper() == unitemesurecodeAn.ToUpper()
                || u.CodeAn.ToUpper() == unitemesurecodeAn.ToUpper());
                var fourn = lstFournisseursActif.Find(f => !string.IsNullOrWhiteSpace(numerofournisseur) && f.Numero.ToUpper() == numerofournisseur.ToUpper());

                //UAchat
                var uAchat = lstUachats.Find(u => u.descriptionAn.ToUpper() == p.UniteAchatModifie.ToUpper()
               || u.descriptionFr == p.UniteAchatModifie.ToUpper());

                if (produit.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification)
                {
                    numerofournisseur = p.NumeroFournisseurModifie;
                    unitemesurecode = p.UniteMesureModifie;

                    unitemesure = lstUnitesVente.Find(u => u.Code.ToUpper() == p.UniteMesureModifie.ToUpper()
                    || u.CodeAn.ToUpper() == p.UniteMesureModifie.ToUpper() || u.Code.ToUpper() == unitemesurecodeAn.ToUpper()
                    || u.CodeAn.ToUpper() == unitemesurecodeAn.ToUpper());

                    fourn = lstFournisseursActif.Find(f => !string.IsNullOrWhiteSpace(p.NumeroFournisseurModifie) && f.Numero.ToUpper() == p.NumeroFournisseurModifie.ToUpper());

                    categorieFr = p.CategorieModifie;
                    categorieAn = p.CategorieModifieAn;
                    // The category is matched again from the modified French or English
                    // description.
                    categorie = lstCategories.Find(c => c.DescriptionFr.ToUpper() == p.CategorieModifie.ToUpper()
                    || c.DescriptionAn.ToUpper() == p.CategorieModifieAn.ToUpper());
                }

                //Si on trouve pas les correspondances, on enregistre l'erreur en DB pour
                //forcer l'user à indiquer les bonnes valeurs
                if (categorie == null || module.Regroupement != 1)
                {
                    var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.categorie && (r.ValeurXml.ToUpper() == categorieFr.ToUpper() || r.ValeurXml.ToUpper() == categorieAn.ToUpper()));

                    if (referencement != null)
                        categorie = lstCategories.Find(c => c.IdCategorie == referencement.IdEntiteRensatix);
                }

                if (unitemesure == null || module.Regroupement != 1)
                {
                    var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.um && (r.ValeurXml.ToUpper() == unitemesurecode.ToUpper()
                    || r.ValeurXml.ToUpper() == unitemesurecodeAn.ToUpper()));

                    if (referencement != null)
                        unitemesure = lstUnitesVente.Find(u => u.Id == referencement.IdEntiteRensatix);
                }

                if ((fourn == null || module.Regroupement != 1) && !string.IsNullOrWhiteSpace(numerofournisseur))
                {
                    var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == numerofournisseur.ToUpper());

                    if (referencement != null)
                        fourn = lstFournisseurs.Find(f => f.IdFournisseur == referencement.IdEntiteRensatix);
                }

                if (categorie == null)
                {
                    var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                                 , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorieFr : categorieAn
                                                 , info.Langue == Parametre.Langue.francais ? unitemesurecode : unitemesurecodeAn,
                                                 numerofournisseur, Erreur.Type.categorie);
                    err.Insert(commande);
                }

                if (unitemesure == null)
                {
                    var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                                 , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorieFr : categorieAn
                                                 , info.Langue == Parametre.Langue.francais ? unitemesurecode : unitemesurecodeAn,
                                                 numerofournisseur, Erreur.Type.um);
                    err.Insert(commande);
                }

                if (fourn == null && !string.IsNullOrWhiteSpace(numerofournisseur))
                {
                    var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                                 , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorieFr : categorieAn
                                                 , info.Langue == Parametre.Langue.francais ? unitemesurecode : unitemesurecodeAn,
                                                 numerofournisseur, Erreur.Type.fournisseur);
                    err.Insert(commande);
                }

                // As for updates, category and unit are required, and a missing supplier is
                // accepted only under Regroupement 1.
                if (categorie == null || unitemesure == null)
                    return;

                if (fourn == null && module.Regroupement != 1)
                    return;

                var cout = p.CoutModifie > 0 ? Convert.ToDouble(p.CoutModifie)
                    : Convert.ToDouble(p.CoutUpdate);

                var lstMargeProfit = new List<Categories.MargeProfit>();

                // Manufacturer-priced creation needs this supplier's category margin to carry an
                // EscPrix or a MajCout. Without either, an ententedeprix error is written and no
                // product is created.
                if ((p.PDSFModifie > 0 || cout > 0) && (module.Regroupement == 3 || p.HorsProgrammeModifie) && fourn != null)
                {
                    lstMargeProfit = getDatabase2.GetCategorie.GetLstMargeProfitParFournisseur(commande, fourn.IdFournisseur);
                    var marge = lstMargeProfit.Find(pr => pr.IdCategorie == categorie.IdCategorie);

                    if (marge == null || ((marge.EscPrix ?? 0) == 0 && (marge.MajCout ?? 0) == 0))
                    {
                        if (erreurCourante != null && erreurCourante.TypeErreur == Erreur.Type.ententedeprix && erreurCourante.NumeroFournisseur == fourn.Numero)
                            return;

                        var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                                     , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorie.DescriptionFr : categorie.DescriptionAn
                                                     , info.Langue == Parametre.Langue.francais ? unitemesure.Code : unitemesure.CodeAn,
                                                     fourn.Numero, Erreur.Type.ententedeprix);
                        err.Insert(commande);
                        return;
                    }
                }

                //Insertion Produit de base
                prod = p;
                // The line object itself becomes the new product, so every field set below also
                // changes p.
                prod.DateCreation = DateTime.Now;

                // The status row is built now with the product's current id. IdProduit is set
                // again after the product is saved.
                var solvaRiaProduit = new Produit.ProduitSolvaria(prod.id, prod.statut, prod.DateRetrait, false, false, true, p.VenduEnLigneModifie);

                var stck = new Stock();
                // Stock number 1 for stock-generating categories and 0 otherwise, as in
                // RecreerStockSiNullParErreur.
                if (categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
                    stck.numero = 1;
                else
                    stck.numero = 0;

                stck.dateDebut = produit.DateEntreeVigueurSolvaria;
                // Defaults come from the update values. The modification branch below overrides
                // price and cost with the modified values when those are positive.
                stck.PrixDetail = Convert.ToDouble(p.PrixUpdate);
                stck.coutAchat = Convert.ToDouble(p.CoutUpdate);
                stck.DernierCout = Convert.ToDouble(p.CoutUpdate);
                stck.ContenantTotal = p.ContenantTotal;
                stck.NbreUnite = p.NbrUniteModifie;
                stck.BoiteParPalette = p.BoiteParPalette;

                prod.categorie = categorie.IdCategorie;
                prod.uniteMesure = unitemesure.Id;

                if (fourn != null)
                {
                    stck.fournisseur = fourn.Numero;

                    var detail = getDatabase2.GetProvisionTransport.GetDetail(commande, fourn.IdFournisseur, prod.categorie);

                    if (detail != null && detail.ProvisionUnitaire > 0)
                        stck.prixTransport = detail.ProvisionUnitaire;
                }

                // For reserveQteDisponible categories the average cost starts at the update cost.
                if (categorie.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible)
                    prod.coutMoyen = Convert.ToDouble(p.CoutUpdate);

                // Without a matching unit of purchase, IdUniteAchat is set to 0 rather than left
                // as deserialized.
                if (uAchat != null)
                    prod.IdUniteAchat = uAchat.id;
                else
                    prod.IdUniteAchat = 0;

                // Unlike updates to existing products, creation copies every modified field and
                // ignores the category's protection list.
                if (produit.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.modification)
                {
                    prod.Longueur = prod.LongueurModifie;
                    prod.Largeur = prod.LargeurModifie;
                    prod.Couleur = prod.CouleurModifie;
                    prod.Style = prod.StyleModifie;
                    stck.NbreUnite = p.NbrUniteModifie;
                    stck.ContenantTotal = prod.ContenantTotalModifie;
                    stck.BoiteParPalette = prod.BoiteParPaletteModifie;
                    prod.categorie = categorie.IdCategorie;
                    prod.uniteMesure = unitemesure.Id;
                    prod.CodeSolvaria = prod.CodeSolvariaModifie;
                    prod.descriptionFr = prod.DescriptionFrModifie;

                    if (uAchat != null)
                        prod.IdUniteAchat = uAchat.id;

                    prod.descriptionAn = prod.DescriptionAnModifie;
                    prod.marquePriveeFr = prod.MarquePriveeFrModifie;
                    prod.marquePriveeAn = prod.MarquePriveeAnModifie;
                    prod.Collection = prod.CollectionModifie;
                    prod.ControleQuantite = prod.ControleQuantiteModifie;
                    prod.EnMultipleDe = prod.EnMultipleDeModifie;
                    prod.EstNonTaxable = prod.NonTaxableModifie;
                    prod.Poid = prod.PoidsModifie;
                    prod.UniteMesurePoid = prod.UniteMesurePoidsModifie;
                    prod.Epaisseur = prod.EpaisseurModifie;
                    prod.CUP = prod.CupModifie;
                    prod.PDSF = prod.PDSFModifie;

                    if (p.PrixModifie > 0)
                        stck.PrixDetail = Convert.ToDouble(p.PrixModifie);

                    if (p.CoutModifie > 0)
                    {
                        stck.coutAchat = Convert.ToDouble(p.CoutModifie);

                        // Average cost follows the modified cost only for categories that do not
                        // generate stock.
                        if (categorie.ModeDeReservation != Categories.ModeReservation.genereStock)
                            prod.coutMoyen = Convert.ToDouble(p.CoutModifie);
                    }
                }
                else if (produit.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.nouveau)
                {
                    prod.categorie = categorie.IdCategorie;
                    prod.uniteMesure = unitemesure.Id;

                    if (uAchat != null)
                        prod.IdUniteAchat = uAchat.id;

                    prod.descriptionFr = prod.DescriptionFrModifie;
                    prod.descriptionAn = prod.DescriptionAnModifie;
                    prod.marquePriveeFr = prod.MarquePriveeFrModifie;
                    prod.marquePriveeAn = prod.MarquePriveeAnModifie;
                    prod.CodeSolvaria = prod.CodeSolvariaModifie;
                }
                else if (produit.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.retrait)
                {
                    // The withdrawal status comes from the line's flags, Discontinue winning over
                    // Retire, and the stock is never sold online.
                    if (prod.Discontinue)
                    {
                        solvaRiaProduit.StatutRetrait = Produit.StatutSolvaria.discontinue;
                        solvaRiaProduit.DateRetrait = produit.DateEntreeVigueurSolvaria;
                        solvaRiaProduit.SeVendEnLigne = false;
                    }
                    else if (prod.Retire)
                    {
                        solvaRiaProduit.StatutRetrait = Produit.StatutSolvaria.retire;
                        solvaRiaProduit.DateRetrait = produit.DateEntreeVigueurSolvaria;
                        solvaRiaProduit.SeVendEnLigne = false;
                    }
                    else
                    {
                        solvaRiaProduit.StatutRetrait = Produit.StatutSolvaria.nonApplicable;
                        solvaRiaProduit.DateRetrait = null;
                    }

                    stck.VenduEnLigne = false;
                }
                else if (produit.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.promotion)
                {
                    // The promotion fields are stored on the product, and the stock starts at the
                    // promotion start date.
                    prod.CoutPromotion = p.CoutModifie > 0 ? Convert.ToSingle(p.CoutModifie) : Convert.ToSingle(p.CoutUpdate);
                    prod.PrixPromotion = Convert.ToSingle(p.PrixModifie);

                    prod.DuPromotion = p.DuPromotion;
                    prod.AuPromotion = p.AuPromotion;
                    prod.FinPromoCoutant = p.FinPromoCoutant.HasValue ? p.FinPromoCoutant.Value : p.AuPromotion;
                    stck.dateDebut = p.DuPromotion;
                }
                else if (produit.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.changementcode)
                {
                    // Creation is abandoned when the new number exists already or equals the old
                    // one. Otherwise the product is created directly under the upper-cased new
                    // number.
                    if (p.NumeroProduitModifie.ToUpper() == p.numero.ToUpper())
                        return;

                    //Produit déjà existant donc on ne fait rien
                    if (getDatabase2.GetProduit.GetProduitParNumero(commande, p.NumeroProduitModifie) != null)
                        return;

                    prod.numero = p.NumeroProduitModifie.ToUpper();
                }

                if (fourn != null)
                {
                    if ((p.PDSFModifie > 0 || cout > 0) && (module.Regroupement == 3 || p.HorsProgrammeModifie))
                    {
                        // lstMargeProfit was loaded at the check above under the same conditions,
                        // so it holds this supplier's margins. This match additionally requires
                        // the product's manufacturer.
                        var marge = lstMargeProfit.Find(pr => pr.IdCategorie == prod.categorie && pr.Fabricant == (prod == null ? string.Empty : prod.Fabricant ?? string.Empty));

                        if (marge != null && ((marge.EscPrix ?? 0) > 0 || (marge.MajCout ?? 0) > 0))
                        {
                            decimal coutCalcule = 0;

                            if (cout > 0)
                            {
                                coutCalcule = Convert.ToDecimal(cout);
                            }
                            else if (p.PDSFModifie > 0 && (marge.EscPrix ?? 0) > 0)
                            {
                                // Cost from the list price: PDSF minus its rounded EscPrix
                                // discount, then minus a rounded additional discount. PDSF 100.00
                                // with EscPrix 0.40 gives 60.00, and EscAdditionnel 0.05 then
                                // gives 60.00 − 3.00 = 57.00.
                                coutCalcule = p.PDSFModifie - Math.Round(p.PDSFModifie * marge.EscPrix.GetValueOrDefault(), 2, MidpointRounding.AwayFromZero);

                                if ((marge.EscAdditionnel ?? 0) > 0)
                                    coutCalcule = coutCalcule - Math.Round(coutCalcule * marge.EscAdditionnel.Value, 2, MidpointRounding.AwayFromZero);
                            }

                            if (coutCalcule > 0)
                            {
                                stck.coutAchat = Convert.ToDouble(coutCalcule);

                                if (categorie.ModeDeReservation != Categories.ModeReservation.genereStock)
                                    prod.coutMoyen = Convert.ToDouble(coutCalcule);
                            }

                            // When exactly one of cost or PDSF is given, retail is the computed
                            // cost × (1 + MajCout) when a markup exists, and PDSF otherwise: PDSF
                            // 100.00, EscPrix 0.40 and MajCout 0.50 give 90.00. When both are
                            // given, retail is the PDSF.
                            if (coutCalcule > 0 && ((p.PDSFModifie == 0 && cout > 0) || (p.PDSFModifie > 0 && cout == 0)))
                            {
                                if (marge != null && marge.MajCout.HasValue && marge.MajCout.Value > 0)
                                    stck.PrixDetail = Convert.ToDouble(Math.Round((coutCalcule * (Convert.ToDecimal(marge.MajCout.Value) + 1)), 2, MidpointRounding.AwayFromZero));
                                else
                                    stck.PrixDetail = Convert.ToDouble(p.PDSFModifie);
                            }
                            else
                                stck.PrixDetail = Convert.ToDouble(p.PDSFModifie);
                        }
                        else
                        {
                            // Without a usable margin, retail is the PDSF and cost is the file
                            // cost as is.
                            stck.PrixDetail = Convert.ToDouble(p.PDSFModifie);
                            stck.coutAchat = cout;
                        }

                        // The same .99 rounding as above, here applied to any positive price
                        // computed in this block whenever Arrondir99 is set.
                        if (stck.PrixDetail > 0 && param.Arrondir99)
                        {
                            if (stck.PrixDetail % 1 == 0)
                                stck.PrixDetail += 0.99;
                            else
                            {
                                stck.PrixDetail = Math.Ceiling(stck.PrixDetail);
                                stck.PrixDetail -= 0.01;
                            }
                        }
                    }
                }

                //Insertion produit
                Produit.EnregistrerProduitDB(prod, commande);
                // The stock is linked to the product after the product is saved, then stored.
                stck.idProduit = prod.id;
                Stock.EnregistrerStockDB(stck, commande);

                // The status row takes the saved product's id before insertion.
                solvaRiaProduit.IdProduit = prod.id;
                solvaRiaProduit.ProduitBanniere = true;
                solvaRiaProduit.HorsProgramme = p.HorsProgrammeModifie;
                solvaRiaProduit.ConceptF = p.ConceptFModifie;
                solvaRiaProduit.Insert(commande);

                // Recorded as a creation movement, unlike the modification movements written for
                // existing products.
                InsertMouvementInv(commande, prod, stck, succursale.numero, produit.TypeDeMiseAJour, true, info, idUsager, produit.numUpdate.ToString());

                // Ordinary lines get an agreement at the stock's purchase cost. Regroupement 3 and
                // out-of-program lines get none here.
                if (fourn != null && !p.HorsProgrammeModifie && module.Regroupement != 3)
                {
                    var entente = new Produit.EntenteFournisseur(prod.id, fourn.IdFournisseur);
                    entente.PrixFournisseurNet = Convert.ToDecimal(stck.coutAchat);
                    entente.Insert(commande);
                }

                if (module.Regroupement == 1 && (p.CategorieModifie == "SCHLUTER" || p.CategorieModifieAn == "SCHLUTER"))
                {
                    var fournCent = lstFournisseursActif.Find(f => f.Numero.ToUpper() == "CENTURA" || f.CleTri == "CENTURA");
                    var fournCer = lstFournisseursActif.Find(f => f.Numero.ToUpper() == "FENVEVIO" || f.CleTri == "FENVEVIO");
                    var fournPro = lstFournisseursActif.Find(f => f.Numero.ToUpper() == "PROSOL" || f.CleTri == "PROSOL");

                    if (fournCent == null)
                    {
                        var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == "CENTURA");

                        if (referencement != null)
                            fournCent = lstFournisseurs.Find(f => f.IdFournisseur == referencement.IdEntiteRensatix);

                        if (fournCent == null)
                        {
                            var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorieFr : categorieAn
                                , info.Langue == Parametre.Langue.francais ? unitemesurecode : unitemesurecodeAn,
                                "CENTURA", Erreur.Type.fournisseur);
                            err.Insert(commande);
                        }
                    }

                    if (fournCer == null)
                    {
                        var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == "FENVEVIO");

                        if (referencement != null)
                            fournCer = lstFournisseurs.Find(f => f.IdFournisseur == referencement.IdEntiteRensatix);

                        if (fournCer == null)
                        {
                            var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                                 , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorieFr : categorieAn
                                                 , info.Langue == Parametre.Langue.francais ? unitemesurecode : unitemesurecodeAn,
                                                 "FENVEVIO", Erreur.Type.fournisseur);
                            err.Insert(commande);
                        }
                    }

                    if (fournPro == null)
                    {
                        var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == "PROSOL");

                        if (referencement != null)
                            fournPro = lstFournisseurs.Find(f => f.IdFournisseur == referencement.IdEntiteRensatix);

                        if (fournPro == null)
                        {
                            var err = new Erreur(0, solvaRia.IdSolvaRia, p.numero, p.descriptionFr
                                                     , p.descriptionAn, info.Langue == Parametre.Langue.francais ? categorieFr : categorieAn
                                                     , info.Langue == Parametre.Langue.francais ? unitemesurecode : unitemesurecodeAn,
                                                     "PROSOL", Erreur.Type.fournisseur);
                            err.Insert(commande);
                        }
                    }

                    // With no main supplier, all three fixed suppliers found receive an agreement.
                    if (fournCent != null && (fourn == null || fournCent.IdFournisseur != fourn.IdFournisseur))
                        CreerEntenteFournisseur(commande, prod, fournCent, Convert.ToDecimal(stck.coutAchat));

                    if (fournCer != null && (fourn == null || fournCer.IdFournisseur != fourn.IdFournisseur))
                        CreerEntenteFournisseur(commande, prod, fournCer, Convert.ToDecimal(stck.coutAchat));

                    if (fournPro != null && (fourn == null || fournPro.IdFournisseur != fourn.IdFournisseur))
                        CreerEntenteFournisseur(commande, prod, fournPro, Convert.ToDecimal(stck.coutAchat));
                }
            }

            // Reached only when no earlier return fired, so the error being corrected is cleared
            // once its product is fully applied.
            if (erreurCourante != null)
                erreurCourante.Delete(commande);
        }

        /// <summary>
        /// Ensures the product has an agreement with the supplier at the given net price, with no
        /// dates or discounts. A missing one is inserted. An existing one is rewritten only if the
        /// price or any option differs, so an identical agreement keeps its DerniereModification.
        /// </summary>
        public static void CreerEntenteFournisseur(MySqlCommand commande, Produit prod, RENSATIX.Comptabilite.Fournisseur fournisseur, decimal cout)
        {
            var getdatabase2 = new GetDatabase2();
            var entente = getdatabase2.GetProduit.GetEntenteFournisseur(commande, prod.id, fournisseur.IdFournisseur);
            if (entente == null)
            {
                entente = new Produit.EntenteFournisseur(prod.id, fournisseur.IdFournisseur);
                entente.PrixFournisseurNet = Convert.ToDecimal(cout);
                entente.Insert(commande);
            }
            else
            {
                if (entente.PrixFournisseurNet != Convert.ToDecimal(cout)
                    || entente.DateFin != null || entente.DateEffective != null
                    || entente.EscompteSurPDSF != null || entente.EscompteAdditionnel != null)
                {
                    //L'entente a été modifiée donc on update tout.
                    entente.PrixFournisseurNet = Convert.ToDecimal(cout);
                    entente.DateFin = null;
                    entente.DateEffective = null;
                    entente.EscompteSurPDSF = null;
                    entente.EscompteAdditionnel = null;
                    entente.DerniereModification = DateTime.Now;
                    entente.UpdateEtUpdateDerniereModif(commande);
                }
            }
        }
        /// <summary>
        /// Builds and saves a stock from the line's update values for a product whose stock row is
        /// missing. This variant uses its own connections; the command overload below does the same
        /// inside the caller's transaction.
        /// </summary>
        public static Stock RecreerStockSiNullParErreur(string database, Produit produitfichier, Produit produitexistant, Categories categorie
            , RENSATIX.Comptabilite.Fournisseur fourn, DateTime dateentreevigueur, InventaireUpdate.TypeUpdate typeupdate
            , string address, bool pooling = true)
        {
            var getdatabase = new GetDatabase();

            var stck = new Stock();
            // The stock number follows the reservation mode: 1 for stock-generating categories, 0
            // otherwise.
            if (categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
                stck.numero = 1;
            else
                stck.numero = 0;

            stck.dateDebut = dateentreevigueur;
            stck.PrixDetail = Convert.ToDouble(produitfichier.PrixUpdate);
            stck.coutAchat = Convert.ToDouble(produitfichier.CoutUpdate);
            stck.DernierCout = Convert.ToDouble(produitfichier.CoutUpdate);
            stck.ContenantTotal = produitfichier.ContenantTotal;
            stck.NbreUnite = produitfichier.NbrUniteModifie;

            // Modification files use the modified total container quantity instead of the original
            // one.
            if (typeupdate == InventaireUpdate.TypeUpdate.modification)
            {
                stck.ContenantTotal = produitfichier.ContenantTotalModifie;
            }

            if (fourn != null)
            {
                stck.fournisseur = fourn.Numero;

                var detail = getdatabase.GetProvisionTransport.GetDetail(fourn.IdFournisseur, produitexistant.categorie, database, address, pooling);

                if (detail != null && detail.ProvisionUnitaire > 0)
                    stck.prixTransport = detail.ProvisionUnitaire;
            }

            stck.idProduit = produitexistant.id;

            Stock.EnregistrerStockDB(stck, database, address, pooling);


            return stck;
        }
        /// <summary>
        /// Same construction as the overload above, but every read and the save go through the
        /// caller's command, so the new stock rolls back with the file.
        /// </summary>
        public static Stock RecreerStockSiNullParErreur(MySqlCommand commande, Produit produitfichier, Produit produitexistant, Categories categorie
            , RENSATIX.Comptabilite.Fournisseur fourn, DateTime dateentreevigueur, InventaireUpdate.TypeUpdate typeupdate)
        {
            var getdatabase = new GetDatabase2();

            var stck = new Stock();
            if (categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
                stck.numero = 1;
            else
                stck.numero = 0;

            stck.dateDebut = dateentreevigueur;
            stck.PrixDetail = Convert.ToDouble(produitfichier.PrixUpdate);
            stck.coutAchat = Convert.ToDouble(produitfichier.CoutUpdate);
            stck.DernierCout = Convert.ToDouble(produitfichier.CoutUpdate);
            stck.ContenantTotal = produitfichier.ContenantTotal;
            stck.NbreUnite = produitfichier.NbrUniteModifie;

            if (typeupdate == InventaireUpdate.TypeUpdate.modification)
            {
                stck.ContenantTotal = produitfichier.ContenantTotalModifie;
            }

            if (fourn != null)
            {
                stck.fournisseur = fourn.Numero;

                var detail = getdatabase.GetProvisionTransport.GetDetail(commande, fourn.IdFournisseur, produitexistant.categorie);

                if (detail != null && detail.ProvisionUnitaire > 0)
                    stck.prixTransport = detail.ProvisionUnitaire;
            }

            stck.idProduit = produitexistant.id;

            Stock.EnregistrerStockDB(stck, commande);


            return stck;
        }
        /// <summary>
        /// Removes old update files from the grouping's storage folder. Each .bin file is
        /// downloaded and deleted when its effective date and generation date are both at least six
        /// months old. A promotion file is kept while its first product line's sale end has not
        /// passed, or until a month after the cost end. Deletion errors are ignored so the sweep
        /// continues.
        /// </summary>
        public static void SolvaRiaSuppressionFichier(string database, ModuleRensatix module)
        {
            var lstFichiers = new List<string>();

            var storage = new Google.Cloud.Storage.V1.StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();

            foreach (var obj in storage.ListObjects("rensatix-storage", "Synchronisation" + "/"
                + Comptabilite.Client.ControleRensatix.GetPathSynchronisationMiseAJour((Comptabilite.Client.ControleRensatix.Regroupement)module.Regroupement) + "/"))
            {
                // The folder prefix is stripped so nom can be appended again for download and
                // deletion.
                lstFichiers.Add(obj.Name.Replace("Synchronisation" + "/" + Comptabilite.Client.ControleRensatix.GetPathSynchronisationMiseAJour((Comptabilite.Client.ControleRensatix.Regroupement)module.Regroupement) + "/", ""));
            }

            // One formatter with the same binder serves every file in the sweep.
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Binder = new frmSolvariaErreur.ProduitBinder();

            foreach (var nom in lstFichiers)
            {
                if (nom.Contains(".bin"))
                {
                    using (var download = new System.Net.WebClient())
                    {

                        using (var memStream = new System.IO.MemoryStream())
                        {

                            // Unlike LireEtTraiterFichier there is no retry here, so a download or
                            // deserialization exception ends the whole sweep.
                            storage.DownloadObject("rensatix-storage", "Synchronisation" + "/" + Comptabilite.Client.ControleRensatix.GetPathSynchronisationMiseAJour((Comptabilite.Client.ControleRensatix.Regroupement)module.Regroupement) + "/" + nom, memStream);
                            memStream.Seek(0, System.IO.SeekOrigin.Begin);

                            // Call Deserialize method and cast to the object type.
                            var lstproduits = (List<Produit>)formatter.Deserialize(memStream);

                            var enteteXml = lstproduits.Find(p => p.TypeProduit == RENSATIX.Entites.Produit.TypeProduitSolvaria.entete);

                            // Header-less files are never deleted.
                            if (enteteXml == null)
                            {
                                continue;
                            }

                            //Fichier de plus de six mois
                            if (DateTime.Now.Date >= enteteXml.DateEntreeVigueurSolvaria.Date.AddMonths(6)
                                && DateTime.Now.Date >= enteteXml.DateGenere.Date.AddMonths(6))
                            {
                                // Count > 1 means the file holds at least one entry besides the
                                // header. The first product line found decides for the whole file.
                                if (enteteXml.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.promotion && lstproduits.Count > 1)
                                {
                                    var prod = lstproduits.Find(pr => pr.TypeProduit == Produit.TypeProduitSolvaria.produit);

                                    // Example: a promotion file whose cost end was three weeks ago
                                    // is kept, and it becomes deletable once a month has passed
                                    // since that end.
                                    if (prod != null
                                        && (prod.AuPromotion.Date >= DateTime.Now.Date
                                        || (prod.FinPromoCoutant.HasValue && prod.FinPromoCoutant.Value.Date.AddMonths(1) >= DateTime.Now.Date)))
                                    {
                                        continue;
                                    }
                                }

                                try
                                {
                                    storage.DeleteObject("rensatix-storage", "Synchronisation" + "/" + Comptabilite.Client.ControleRensatix.GetPathSynchronisationMiseAJour((Comptabilite.Client.ControleRensatix.Regroupement)module.Regroupement) + "/" + nom);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }

                }
            }
        }
           
        /// <summary>
        /// Pour Acomba
        /// </summary>
        /// <param name="database"></param>
        public static void SolvaRiaSuppressionFichierAcomba(string database)
        {
            // The same six-month sweep over a second fixed storage folder. Its files deserialize
            // to lists of a different record type, and the promotion end dates come from the
            // header itself.
            var lstFichiers = new List<string>();

            var storage = new Google.Cloud.Storage.V1.StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();

            foreach (var obj in storage.ListObjects("rensatix-storage", "Synchronisation/Acomba/"))
            {
                lstFichiers.Add(obj.Name.Replace("Synchronisation/Acomba/", ""));
            }

            
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            formatter.Binder = new frmSolvariaErreur.ProduitBinder();

            foreach (var nom in lstFichiers)
            {
                if (nom.Contains(".bin"))
                {
                    using (var download = new System.Net.WebClient())
                    {

                        using (var memStream = new System.IO.MemoryStream())
                        {

                            storage.DownloadObject("rensatix-storage", "Synchronisation/Acomba/" + nom, memStream);
                            memStream.Seek(0, System.IO.SeekOrigin.Begin);
    

                            // Call Deserialize method and cast to the object type.
                            var lstproduits = (List<RENSATIX.Solvaria_Regroupement.InventaireUpdate.Acomba>)formatter.Deserialize(memStream);

                           
                            var enteteXml = lstproduits.Find(p => p.TypeProduit == RENSATIX.Entites.Produit.TypeProduitSolvaria.entete);


                            if (enteteXml == null)
                            {
                                continue;
                            }

                            //Fichier de plus de six mois
                            if (DateTime.Now.Date >= enteteXml.DateEntreeVigueurSolvaria.Date.AddMonths(6)
                                && DateTime.Now.Date >= enteteXml.DateGenere.Date.AddMonths(6))
                            {
                                if (enteteXml.TypeDeMiseAJour == InventaireUpdate.TypeUpdate.promotion && lstproduits.Count > 1)
                                {
                                    // Both header dates are plain DateTime values here, so no
                                    // HasValue check is needed before the one-month grace test.
                                    if (enteteXml.DateFinPromo.Date >= DateTime.Now.Date
                                        || enteteXml.DateFinCoutantFournisseur.Date.AddMonths(1) >= DateTime.Now.Date)
                                    {
                                        continue;
                                    }
                                }

                                try
                                {
                                    storage.DeleteObject("rensatix-storage", "Synchronisation/Acomba/" + nom);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }

                }
            }
        }

        public static void SolvaRiaTraiterFinPromotion(string database, string address, bool pooling = true)
        {
        }
        /// <summary>
        /// Older per-element import from XML. An existing product gets either the promotion fields
        /// or new cost, price and stock, then its descriptions and catalog number. An unknown
        /// product is created when its category and unit resolve. It goes through the singleton
        /// database access with no shared transaction, so each save stands alone.
        /// </summary>
        public static void TraiterProduit(XmlElement produit, SolvaRia solvaRia, List<Categories> lstCategories, List<RENSATIX.Comptabilite.Fournisseur> lstFournisseurs
            , List<Mesure> lstUnitesVente, bool promo, DateTime? debut_promo, DateTime? finv_promo, DateTime? finc_promo, DateTime? date_debut, List<Referencement> lstReferencements)
        {
            var code = string.Empty;
            var codeSolvaria = string.Empty;
            var strFourn = string.Empty;
            var strCategorie = string.Empty;
            var strUm = string.Empty;
            var descrFr = string.Empty;
            var descrAn = string.Empty;
            float prixVente = 0;
            float prixPromo = 0;
            float prixCoutant = 0;
            float lastCost = 0;
            float sellingPrice = 0;
            decimal longUnitCode = 0;

            // Child elements are matched by exact name. Unknown elements are ignored, and a
            // repeated element overwrites the earlier value.
            foreach (XmlElement n in produit.ChildNodes)
            {
                if (n.Name == "PrNumber")
                    code = n.InnerText.Trim();
                else if (n.Name == "PSCatalogNumber")
                    codeSolvaria = n.InnerText.Trim();
                else if (n.Name == "PrixVente")
                    prixVente = Methodes.champFloat(n.InnerText.Trim());
                else if (n.Name == "PrixPromo")
                    prixPromo = Methodes.champFloat(n.InnerText.Trim());
                else if (n.Name == "PrixCoutant")
                    prixCoutant = Methodes.champFloat(n.InnerText.Trim());
                else if (n.Name == "SuNumber")
                    strFourn = n.InnerText.Trim();
                else if (n.Name == "PrProductGroupDescription")
                    strCategorie = n.InnerText.Trim();
                else if (n.Name == "PrUnitCode")
                    strUm = n.InnerText.Trim();
                else if (n.Name == "PrDescription1")
                    descrFr = n.InnerText.Trim().ToUpper();
                else if (n.Name == "PrDescription2")
                    descrAn = n.InnerText.Trim().ToUpper();
                else if (n.Name == "PrSellingPrice0_1")
                    sellingPrice = Methodes.champFloat(n.InnerText.Trim());
                else if (n.Name == "PrLastCost")
                    lastCost = Methodes.champFloat(n.InnerText.Trim());
                else if (n.Name == "PrLongUnitCode")
                    longUnitCode = Methodes.champDecimal(n.InnerText.Trim());
            }

            // When the primary value is zero or absent, cost falls back to PrLastCost and sale
            // price to PrSellingPrice0_1.
            if (prixCoutant == 0)
                prixCoutant = lastCost;

            if (prixVente == 0)
                prixVente = sellingPrice;



            Produit prod = null;

            // The product is found by number only, unlike TraiterProduitMiseAJour, which first
            // tries the supplier's code.
            prod = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(code);

            if (prod != null)
            {
                if (promo)
                {                   
                    // Promotion files are expected to carry all three promotion dates; promo is
                    // true when LireEnteteXml parsed a promotion start.
                    prod.UpdatePromotion(prixCoutant, prixPromo, debut_promo.Value, finv_promo.Value, (DateTime)finc_promo);
                }
                else
                {
                    var categorie = lstCategories.Find(c => c.IdCategorie == prod.categorie);

                    // Categories that do not generate stock update their single stock row in
                    // place.
                    if (categorie.ModeDeReservation != Categories.ModeReservation.genereStock)
                    {
                        var stck = Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(prod.id);

                        stck.DernierCout = stck.coutAchat;
                        stck.coutAchat = prixCoutant;

                        // Cost and DernierCout always move, while a frozen price stays as it is.
                        if (!stck.GelerPrix)
                            stck.PrixDetail = prixVente;

                        stck.ContenantTotal = longUnitCode;

                        stck.UpdateCoutDernierCoutPrixEtContenantTotal();
                    }
                    else
                    { 
                        Entites.Stock lastStock = Singleton.GetInstance.GetDatabase.GetFacturation.GetDernierStockPourProduit(prod.id);

                        // A new stock is inserted only when there is no stock yet, or when price
                        // or cost differ from the latest one, so an identical file adds no rows.
                        if (lastStock == null || (lastStock != null && (prixVente != lastStock.PrixDetail || prixCoutant != lastStock.coutAchat)))
                        {
                            var stck = new Stock();

                            stck.idProduit = prod.id;
                            stck.numero = 1;
                            stck.dateDebut = (DateTime)date_debut;

                            if (!stck.GelerPrix)
                                stck.PrixDetail = prixVente;


                            stck.coutAchat = prixCoutant;
                            stck.DernierCout = prixCoutant;
                            stck.ContenantTotal = longUnitCode;

                            // When a previous stock exists, its unit count and container quantity
                            // replace the file's.
                            if (lastStock != null)
                            {
                                stck.NbreUnite = lastStock.NbreUnite;
                                stck.ContenantTotal = lastStock.ContenantTotal;
                            }

                            Comptabilite.Fournisseur fourn = null;

                            if (!string.IsNullOrWhiteSpace(strFourn))
                                fourn = lstFournisseurs.Find(f => f.Numero == strFourn);

                            if (fourn == null)
                            {
                                var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == strFourn.ToUpper());

                                if (referencement != null)
                                    fourn = lstFournisseurs.Find(f => f.IdFournisseur == referencement.IdEntiteRensatix);
                            }

                            if (fourn != null)
                            {
                                stck.fournisseur = fourn.Numero;

                                var detail = Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetDetail(fourn.IdFournisseur, prod.categorie);

                                if (detail != null && detail.ProvisionUnitaire > 0)
                                    stck.prixTransport = detail.ProvisionUnitaire;
                            }

                            Stock.EnregistrerStock(stck);
                        }
                    }
                }
                // Descriptions are upper-cased when read, so a stored mixed-case description
                // counts as different and is rewritten in upper case.
                if (descrFr != prod.descriptionFr || descrAn != prod.descriptionAn)
                    prod.UpdateDescription(descrFr, descrAn);

                // A blank catalog number never clears the stored one.
                if (!string.IsNullOrWhiteSpace(codeSolvaria) && codeSolvaria != prod.CodeSolvaria)
                    prod.UpdateCodeFournisseur(codeSolvaria);
            }
            else
            {
                // A single group text from the file is compared against both the French and
                // English category descriptions.
                var categorie = lstCategories.Find(c => c.DescriptionFr.ToUpper() == strCategorie.ToUpper() || c.DescriptionAn.ToUpper() == strCategorie.ToUpper());
                var unitemesure = lstUnitesVente.Find(u => u.Code.ToUpper() == strUm.ToUpper());
                var fourn = lstFournisseurs.Find(f => f.Numero.ToUpper() == strFourn.ToUpper());

                if (categorie == null)
                {
                    var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.categorie && r.ValeurXml.ToUpper() == strCategorie.ToUpper());

                    if (referencement != null)
                        categorie = lstCategories.Find(c => c.IdCategorie == referencement.IdEntiteRensatix);
                }

                if (unitemesure == null)
                {
                    var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.um && r.ValeurXml.ToUpper() == strUm.ToUpper());

                    if (referencement != null)
                        unitemesure = lstUnitesVente.Find(u => u.Id == referencement.IdEntiteRensatix);
                }

                if (fourn == null && !string.IsNullOrWhiteSpace(strFourn))
                {
                    var referencement = lstReferencements.Find(r => r.TypeErreur == Erreur.Type.fournisseur && r.ValeurXml.ToUpper() == strFourn.ToUpper());

                    if (referencement != null)
                        fourn = lstFournisseurs.Find(f => f.IdFournisseur == referencement.IdEntiteRensatix);
                }

                if (categorie == null)
                {
                    var err = new Erreur(0, solvaRia.IdSolvaRia, code, descrFr, descrAn, strCategorie, strUm, strFourn
                                                 , Erreur.Type.categorie);
                    err.Insert();
                }
                if (unitemesure == null)
                {
                    var err = new Erreur(0, solvaRia.IdSolvaRia, code, descrFr, descrAn, strCategorie, strUm, strFourn
                                                 , Erreur.Type.um);
                    err.Insert();
                }
                if (fourn == null && !string.IsNullOrWhiteSpace(strFourn))
                {
                    var err = new Erreur(0, solvaRia.IdSolvaRia, code, descrFr, descrAn, strCategorie, strUm, strFourn
                                                 , Erreur.Type.fournisseur);
                    err.Insert();
                }

                // Category and unit are required for creation. A missing supplier only writes an
                // error and the product is still created.
                if (categorie == null || unitemesure == null)
                    return;

                prod = new Produit();
                prod.numero = code;
                prod.descriptionFr = descrFr;
                prod.descriptionAn = descrAn;
                prod.uniteMesure = unitemesure.Id;
                prod.categorie = categorie.IdCategorie;
                // Average cost starts at the file cost only for categories that do not generate
                // stock.
                if (categorie.ModeDeReservation != Categories.ModeReservation.genereStock)
                    prod.coutMoyen = prixCoutant;
                prod.actif = true;
                prod.DateCreation = DateTime.Now;
                prod.CodeSolvaria = codeSolvaria;

                

                if (promo)
                {
                    prod.CoutPromotion = prixCoutant;
                    prod.PrixPromotion = prixPromo;
                    prod.DuPromotion = (DateTime)debut_promo;
                    prod.AuPromotion = (DateTime)finv_promo;
                    prod.FinPromoCoutant = finc_promo.Value;
                }

                Produit.EnregistrerProduit(prod);


                var stck = new Stock();
                stck.idProduit = prod.id;
                if (categorie.ModeDeReservation == Categories.ModeReservation.genereStock)
                    stck.numero = 1;
                else
                    stck.numero = 0;
                // The stock starts on the promotion start for promotion files, and on the file
                // start date otherwise.
                stck.dateDebut = !promo ? (DateTime)date_debut : (DateTime)debut_promo;
                stck.PrixDetail = prixVente;
                stck.coutAchat = prixCoutant;
                stck.DernierCout = prixCoutant;
                stck.ContenantTotal = longUnitCode;

                if (fourn != null)
                {
                    stck.fournisseur = fourn.Numero;

                    var detail = Singleton.GetInstance.GetDatabase.GetProvisionTransport.GetDetail(fourn.IdFournisseur, prod.categorie);

                    if (detail != null && detail.ProvisionUnitaire > 0)
                        stck.prixTransport = detail.ProvisionUnitaire;
                }

                Stock.EnregistrerStock(stck);
            }
        }

        /// <summary>
        /// Copies new files from a fixed FTP directory into the company's RepertoireSolvaRia
        /// folder. It lists the remote directory with details, skips directories and names already
        /// present locally, and downloads the rest. It does nothing when the folder is not
        /// configured.
        /// </summary>
        public static void ChargerFichiers(string dataBase)
        {
            // The database name is set globally first, since the parameterless InfoCompagnie below
            // receives no database argument.
            Util.DatabaseLoggedOn = dataBase;

            Parametre.InfoCompagnie info = new Parametre.InfoCompagnie();

            if (string.IsNullOrWhiteSpace(info.RepertoireSolvaRia))
                return;


            string[] fichiersRepertoire = System.IO.Directory.GetFiles(info.RepertoireSolvaRia);
            List<string> lstFilesRepertoires = new List<string>();
            // Only bare file names are kept, so they compare directly with names from the FTP
            // listing.
            fichiersRepertoire.ToList().ForEach(p => lstFilesRepertoires.Add(System.IO.Path.GetFileName(p)));

            //Connexion au FTP
            System.Net.FtpWebRequest listRequest = (System.Net.FtpWebRequest)System.Net.FtpWebRequest.Create("ftp://files.vendor.example//old_site/transfert/");
            listRequest.Method = System.Net.WebRequestMethods.Ftp.ListDirectoryDetails;
            listRequest.Credentials = new System.Net.NetworkCredential("<ftp-user>", "<ftp-password>");

            System.Net.FtpWebResponse listResponse = (System.Net.FtpWebResponse)listRequest.GetResponse();
            List<string> fichierFTP = new List<string>();

            using (System.IO.Stream stream_ = listResponse.GetResponseStream())
            using (System.IO.StreamReader sr_ = new System.IO.StreamReader(stream_))
            {
                while (!sr_.EndOfStream)
                {
                    string ligne = sr_.ReadLine();
                    // Each listing line is split on spaces into at most nine parts with empty
                    // parts removed, so the ninth part holds the whole name even when it contains
                    // spaces. This relies on the Unix long-listing layout: permissions, links,
                    // owner, group, size, three date fields, name.
                    string[] ligneSplit = ligne.Split(new char[] { ' ' }, 9, StringSplitOptions.RemoveEmptyEntries);
                    string name = ligneSplit[8];

                    // A first character d marks a directory. Directories and names already present
                    // locally are skipped, with a case-sensitive name comparison.
                    if (ligneSplit[0][0] == 'd' || lstFilesRepertoires.Contains(name))
                    {

                    }
                    else
                        fichierFTP.Add(name);
                }
            }

            if (fichierFTP.Count > 0)
            {
                using (System.Net.WebClient client = new System.Net.WebClient())
                {
                    string username = "<ftp-user>";
                    string password = "<ftp-password>";
                    client.Credentials = new System.Net.NetworkCredential(username, password);
                    foreach (string fichier in fichierFTP)
                    {
                        // The file is written under its remote name in the local folder, joined
                        // with a backslash.
                        string destinationFile = info.RepertoireSolvaRia + @"\" + fichier;
                        client.DownloadFile("ftp://files.vendor.example//old_site/transfert/" + fichier, destinationFile);
                        
                    }
                }

            }
            // The listing response is closed only after the downloads finish.
            listResponse.Close();

        }
        /// <summary>
        /// Reads the TCS_Exports header of an XML file. Numero is required, and four optional dates
        /// are tried one by one, each parse failure ignored. Creation stands in when neither start
        /// date parsed. Returns false for no header or no usable date; otherwise promo is true
        /// exactly when a promotion start was found.
        /// </summary>
        public static bool LireEnteteXml(System.Xml.XmlDocument doc, ref string numeroFichier
           , ref DateTime? date_debut, ref DateTime? debut_promo, ref DateTime? finv_promo
           , ref DateTime? finc_promo, ref bool promo)
        {
            XmlNodeList entete = doc.GetElementsByTagName("TCS_Exports");
            if (entete.Count <= 0)
                return false;

            // A missing Numero attribute makes GetNamedItem return null, so reading .Value throws
            // out of this method.
            numeroFichier = entete[0].Attributes.GetNamedItem("Numero").Value;

            try
            {
                // Convert.ToDateTime parses with the current culture. A missing attribute or
                // unreadable text is caught, and the ref keeps the value the caller passed in.
                date_debut = Convert.ToDateTime(entete[0].Attributes.GetNamedItem("Date_Debut").Value);
            }
            catch (Exception ex)
            {

            }

            try
            {
                debut_promo = Convert.ToDateTime(entete[0].Attributes.GetNamedItem("Promo_Debut").Value);
            }
            catch (Exception ex)
            {

            }

            try
            {
                finv_promo = Convert.ToDateTime(entete[0].Attributes.GetNamedItem("Promo_FinV").Value);
            }
            catch (Exception ex)
            {

            }

            try
            {
                finc_promo = Convert.ToDateTime(entete[0].Attributes.GetNamedItem("Promo_FinC").Value);
            }
            catch (Exception ex)
            {

            }

            // Creation is read only when neither start date was found, e.g. a header with only
            // Numero and Creation returns true with promo false.
            if (date_debut == null && debut_promo == null)
            {
                try
                {
                    date_debut = Convert.ToDateTime(entete[0].Attributes.GetNamedItem("Creation").Value);
                }
                catch (Exception ex)
                {

                }
            }

            if (date_debut == null && debut_promo == null)
                return false;

            promo = false;

            if (debut_promo != null)
                promo = true;

            return true;
        }

        /// <summary>
        /// Writes one inventory movement for the product and stock through its own connection. The
        /// message is "&lt;update number&gt; - &lt;type label&gt;" in the company language, and the
        /// action is a creation for new products and a modification otherwise.
        /// </summary>
        public static void InsertMouvementInv(Produit prod, Stock stck, int idsuccursale, InventaireUpdate.TypeUpdate typeupdate, bool nouveau
            , Parametre.InfoCompagnie info, string database, int idusager, string numUpdate, string address, bool pooling = true)
        {
            var gd = new GetDatabase();

            MouvementInv mvmInv = null;

            string message = string.Empty;
            // French labels are set first and replaced when the company language is English; any
            // other type leaves the label empty.
            if (typeupdate == InventaireUpdate.TypeUpdate.modification)
                message = "Liste complète / modification de prix";
            else if (typeupdate == InventaireUpdate.TypeUpdate.nouveau)
                message = "Nouveaux produits";
            else if (typeupdate == InventaireUpdate.TypeUpdate.promotion)
                message = "Promotion";
            else if (typeupdate == InventaireUpdate.TypeUpdate.retrait)
                message = "Retrait de produits";
            else if (typeupdate == InventaireUpdate.TypeUpdate.changementcode)
                message = "Changement de code produit";

            if (info.Langue == Parametre.Langue.anglais)
            {
                if (typeupdate == InventaireUpdate.TypeUpdate.modification)
                    message = "Full list/ prices edit";
                else if (typeupdate == InventaireUpdate.TypeUpdate.nouveau)
                    message = "New products";
                else if (typeupdate == InventaireUpdate.TypeUpdate.promotion)
                    message = "Promotion";
                else if (typeupdate == InventaireUpdate.TypeUpdate.retrait)
                    message = "Products withdrawal";
                else if (typeupdate == InventaireUpdate.TypeUpdate.changementcode)
                    message = "Product code edit";
            }

            // Example: update number 12 with a modification file in English gives "12 - Full list/
            // prices edit".
            message = numUpdate + " - " + message;

            if (nouveau)
            {
                mvmInv = new MouvementInv(prod.id, stck.id, string.Empty, message, 0
                  , MouvementInv.Provenance.synchroRegroupement, MouvementInv.ActionPosee.creer, idsuccursale);
            }
            else
            {
                mvmInv = new MouvementInv(prod.id, stck.id, string.Empty, message, 0
                   , MouvementInv.Provenance.synchroRegroupement, MouvementInv.ActionPosee.modifier, idsuccursale);
            }


            mvmInv.InsertDuMobile(idusager, database, address, pooling);
        }
        /// <summary>
        /// Same message and action rules as the overload above, inserted through the caller's
        /// command so the movement rolls back with the file.
        /// </summary>
        public static void InsertMouvementInv(MySqlCommand commande, Produit prod, Stock stck, int idsuccursale, InventaireUpdate.TypeUpdate typeupdate, bool nouveau
           , Parametre.InfoCompagnie info, int idusager ,  string numUpdate)
        {
  
            MouvementInv mvmInv = null;

            string message = string.Empty;
            if (typeupdate == InventaireUpdate.TypeUpdate.modification)
                message = "Liste complète / modification de prix";
            else if (typeupdate == InventaireUpdate.TypeUpdate.nouveau)
                message = "Nouveaux produits";
            else if (typeupdate == InventaireUpdate.TypeUpdate.promotion)
                message = "Promotion";
            else if (typeupdate == InventaireUpdate.TypeUpdate.retrait)
                message = "Retrait de produits";
            else if (typeupdate == InventaireUpdate.TypeUpdate.changementcode)
                message = "Changement de code produit";

            if (info.Langue == Parametre.Langue.anglais)
            {
                if (typeupdate == InventaireUpdate.TypeUpdate.modification)
                    message = "Full list/ prices edit";
                else if (typeupdate == InventaireUpdate.TypeUpdate.nouveau)
                    message = "New products";
                else if (typeupdate == InventaireUpdate.TypeUpdate.promotion)
                    message = "Promotion";
                else if (typeupdate == InventaireUpdate.TypeUpdate.retrait)
                    message = "Products withdrawal";
                else if (typeupdate == InventaireUpdate.TypeUpdate.changementcode)
                    message = "Product code edit";
            }

            message = numUpdate + " - "+ message;

            if (nouveau)
            {
                mvmInv = new MouvementInv(prod.id, stck.id, string.Empty, message, 0
                  , MouvementInv.Provenance.synchroRegroupement, MouvementInv.ActionPosee.creer, idsuccursale);
            }
            else
            {
                mvmInv = new MouvementInv(prod.id, stck.id, string.Empty, message, 0
                   , MouvementInv.Provenance.synchroRegroupement, MouvementInv.ActionPosee.modifier, idsuccursale);
            }


            mvmInv.InsertDuMobile2(commande, idusager);
        }
        #endregion

        #region classes imbrique

        /// <summary>
        /// One unresolved value from an update line, stored in solvaria_erreur against the file id.
        /// Referencement rows record the local choices that resolve these values. The fields named
        /// for corrections and supplier names are not written by the Insert methods here.
        /// </summary>
        public class Erreur
        {
            public string CategorieCorrige;
            public string UMCorrige;
            public string FournisseurCorrige;
            public string EntenteCorrige;
            public string NomFournisseurCorrige;
            public string NomFournisseurRegroupement;

            /// <summary>
            /// Key of the stored error; 0 for an error created during import, which is only
            /// inserted and never deleted by that key.
            /// </summary>
            public int IdErreur { get; }
            public int IdSolvaRia { get; }

            public string CodeProduit { get; } = null;

            public string DescriptionFrProduit { get; } = null;
            public string DescriptionAnProduit { get; } = null;

            public string DescriptionCategorie { get; } = null;

            public string CodeUM { get; } = null;

            public string NumeroFournisseur { get; } = null;


            public Type TypeErreur{ get; }

            /// <summary>
            /// The positional arguments follow the table's column order after the key: file id,
            /// product code, the two descriptions, category, unit, supplier number, type.
            /// </summary>
            public Erreur(int idErr, int idFl, string prod, string descripFrProd, string descripAnProd
                 , string cat, string um, string fourn , Type type)
            {
                IdErreur = idErr;
                IdSolvaRia = idFl;
                CodeProduit = prod;
                DescriptionFrProduit = descripFrProd;
                DescriptionAnProduit = descripAnProd;
                DescriptionCategorie = cat;
                CodeUM = um;
                NumeroFournisseur = fourn;
                TypeErreur = type;
            }

            public void Insert(string database = null, string address = null, bool pooling = true)
            {
                using (var conn = new Connexion(database, address, pooling))
                {
                    var com = conn.MySqlCommande;

                    com.Parameters.Add("@idFl", MySqlDbType.Int32).Value = IdSolvaRia;
                    com.Parameters.Add("@prod", MySqlDbType.String).Value = CodeProduit;
                    com.Parameters.Add("@descripFrProd", MySqlDbType.String).Value = DescriptionFrProduit;
                    com.Parameters.Add("@descripAnProd", MySqlDbType.String).Value = DescriptionAnProduit;
                    com.Parameters.Add("@cat", MySqlDbType.String).Value = DescriptionCategorie;
                    com.Parameters.Add("@um", MySqlDbType.String).Value = CodeUM;
                    com.Parameters.Add("@fourn", MySqlDbType.String).Value = NumeroFournisseur;
                    // The error type is stored as its integer value from the Type enum, 0 to 3.
                    com.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeErreur;                  

                    // The insert is positional; the key column receives null so MySQL assigns it.
                    com.CommandText = "insert into solvaria_erreur values(null, @idFl, @prod, @descripFrProd, @descripAnProd, @cat, @um, @fourn, @type);";
                    com.Connection.Open();
                    com.ExecuteNonQuery();
                    com.Connection.Close();
                    com.Parameters.Clear();
                }
            }
            public void Delete(string database = null, string address = null, bool pooling = true)
            {
                using (var conn = new Connexion(database, address, pooling))
                {
                    var com = conn.MySqlCommande;

                    com.Parameters.Add("@id", MySqlDbType.Int32).Value = IdErreur;                   

                    com.CommandText = "delete from solvaria_erreur where idsolvaria_erreur = @id";
                    com.Connection.Open();
                    com.ExecuteNonQuery();
                    com.Connection.Close();
                    com.Parameters.Clear();
                }
            }

            /// <summary>
            /// Deletes by IdErreur through the caller's command. TraiterProduitMiseAJour calls it
            /// once a corrected line goes through or becomes irrelevant.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {          

                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdErreur;

                commande.CommandText = "delete from solvaria_erreur where idsolvaria_erreur = @id";              
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                
            }

            /// <summary>
            /// Transaction-aware insert used during import; parameters are cleared so the shared
            /// command stays reusable.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
               

                    commande.Parameters.Add("@idFl", MySqlDbType.Int32).Value = IdSolvaRia;
                    commande.Parameters.Add("@prod", MySqlDbType.String).Value = CodeProduit;
                    commande.Parameters.Add("@descripFrProd", MySqlDbType.String).Value = DescriptionFrProduit;
                    commande.Parameters.Add("@descripAnProd", MySqlDbType.String).Value = DescriptionAnProduit;
                    commande.Parameters.Add("@cat", MySqlDbType.String).Value = DescriptionCategorie;
                    commande.Parameters.Add("@um", MySqlDbType.String).Value = CodeUM;
                    commande.Parameters.Add("@fourn", MySqlDbType.String).Value = NumeroFournisseur;
                    commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeErreur;

                    commande.CommandText = "insert into solvaria_erreur values(null, @idFl, @prod, @descripFrProd, @descripAnProd, @cat, @um, @fourn, @type);";               
                    commande.ExecuteNonQuery();              
                    commande.Parameters.Clear();
              
            }

            /// <summary>
            /// Label shown for an error type in the interface language. Any other value gives an
            /// empty string.
            /// </summary>
            public static string TypeErreurToString(Type type)
            {
                switch (type)
                {
                    case Type.categorie:
                        return Langue.IsAnglais() ? "Rejected category" : "Catégorie rejetée";
                    case Type.fournisseur:
                        return Langue.IsAnglais() ? "Rejected supplier" : "Fournisseur rejeté";
                    case Type.um:
                        return Langue.IsAnglais() ? "Rejected unit of measure" : "Unité de mesure rejetée";
                    case Type.ententedeprix:
                        return Langue.IsAnglais() ? "No supplier price agreement" : "Entente de prix fournisseur absente";
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// The stored integers identify the types in existing rows, so these numbers must stay
            /// as they are.
            /// </summary>
            public enum Type
            {
                categorie = 0,
                um = 1,
                fournisseur = 2,
                ententedeprix = 3
            }
        }

        /// <summary>
        /// A saved mapping from a raw file value of one error type to a local entity id.
        /// TraiterProduitMiseAJour and TraiterProduit consult these mappings before writing an
        /// error for an unresolved value.
        /// </summary>
        public class Referencement
        {
            public int IdReferencement { get; }

            public string ValeurXml { get; }

            /// <summary>
            /// Local id of the category, unit or supplier the raw value maps to; Update rewrites
            /// only this column.
            /// </summary>
            public int IdEntiteRensatix { get; set; }

            public Erreur.Type TypeErreur { get; }

            public Referencement(int idRef, string valeurXml, int idEntiteSurf, Erreur.Type type)
            {
                IdReferencement = idRef;
                ValeurXml = valeurXml;
                IdEntiteRensatix = idEntiteSurf;
                TypeErreur = type;
            }
            
            /// <summary>
            /// Inserts through a Connexion built from the flag alone, with no database or address
            /// passed.
            /// </summary>
            public void Insert()
            {
                using (var conn = new Connexion(true))
                {
                    var com = conn.MySqlCommande;

                    com.Parameters.Add("@xml", MySqlDbType.String).Value = ValeurXml;
                    com.Parameters.Add("@idSurf", MySqlDbType.Int32).Value = IdEntiteRensatix;
                    com.Parameters.Add("@typeErreur", MySqlDbType.Int16).Value = (int)TypeErreur;

                    com.CommandText = "insert into solvaria_referencement values(null, @xml, @idSurf, @typeErreur);";
                    com.Connection.Open();
                    com.ExecuteNonQuery();
                    com.Connection.Close();
                    com.Parameters.Clear();
                }
            }
            public void Insert(MySqlCommand commande)
            {              

                commande.Parameters.Add("@xml", MySqlDbType.String).Value = ValeurXml;
                commande.Parameters.Add("@idSurf", MySqlDbType.Int32).Value = IdEntiteRensatix;
                commande.Parameters.Add("@typeErreur", MySqlDbType.Int16).Value = (int)TypeErreur;

                commande.CommandText = "insert into solvaria_referencement values(null, @xml, @idSurf, @typeErreur);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                
            }

            /// <summary>
            /// Only the target entity id changes; the raw value and type of an existing mapping
            /// stay fixed.
            /// </summary>
            public void Update()
            {
                using (var conn = new Connexion(true))
                {
                    var com = conn.MySqlCommande;

                    com.Parameters.Add("@idref", MySqlDbType.Int32).Value = IdReferencement;
                    com.Parameters.Add("@idSurf", MySqlDbType.Int32).Value = IdEntiteRensatix;

                    com.CommandText = "update solvaria_referencement set identite_rensatix = @idSurf where idsolvaria_referencement = @idref;";
                    com.Connection.Open();
                    com.ExecuteNonQuery();
                    com.Connection.Close();
                    com.Parameters.Clear();
                }
            }
            public void Update(MySqlCommand commande)
            {              

                commande.Parameters.Add("@idref", MySqlDbType.Int32).Value = IdReferencement;
                commande.Parameters.Add("@idSurf", MySqlDbType.Int32).Value = IdEntiteRensatix;

                commande.CommandText = "update solvaria_referencement set identite_rensatix = @idSurf where idsolvaria_referencement = @idref;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                
            }
        }

        /// <summary>
        /// A grouping category row, with a slot for the local category chosen for it and whether
        /// that choice comes from a mapping.
        /// </summary>
        public class CategorieRegroupement
        {
            public int IdCategorie { get; set; }
            public string Code { get; set; }
            public string DescriptionFr { get; set; }
            public string DescriptionAn { get; set; }

            public CategorieRegroupement() { }
            public CategorieRegroupement(int idcategorie, string code, string descfr, string descan)
            {
                IdCategorie = idcategorie;
                Code = code;
                DescriptionFr = descfr;
                DescriptionAn = descan;
            }

            public string VotreCategorie { get; set; }
            public bool ValeurReferencement { get; set; }

        }

        /// <summary>
        /// A grouping unit of measure in both codes, with a slot for the local code chosen for it
        /// and whether that choice comes from a mapping.
        /// </summary>
        public class UMRegroupement
        {
            public int IdUM { get; set; }
            public string CodeFr { get; set; }
            public string CodeAn { get; set; }

            public UMRegroupement() { }
            public UMRegroupement(int idum, string codefr, string codean)
            {
                IdUM = idum;
                CodeFr = codefr;
                CodeAn = codean;

            }

            public string VotreCode { get; set; }
            public bool ValeurReferencement { get; set; }
        }

        /// <summary>
        /// Raw bytes of a processed update file with its update type, stored in solvaria_fichier
        /// under the solvaria id. LireEtTraiterFichier writes it once per file.
        /// </summary>
        public class FichierBin
        {
            public int IdSolvaRia { get; set; }
            public byte[] Fichier { get; set; }
            public InventaireUpdate.TypeUpdate TypeMiseAJour;

            public FichierBin(int idsolvaria, byte[] file , InventaireUpdate.TypeUpdate type)
            {
                IdSolvaRia = idsolvaria;
                Fichier = file;
                TypeMiseAJour = type;
            }

            public void Insert(string database = null, string address = null, bool pooling = true)
            {

                using (var conn = new Connexion(database, address, pooling))
                {
                    var com = conn.MySqlCommande;

                    com.Parameters.Add("@id", MySqlDbType.Int32).Value = IdSolvaRia;
                    com.Parameters.Add("@file", MySqlDbType.LongBlob).Value = Fichier;
                    com.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeMiseAJour;

                    // The insert is positional: solvaria id, bytes, type. LongBlob lets the stored
                    // file grow far beyond the 64 KB limit of a plain BLOB.
                    com.CommandText = "insert into solvaria_fichier values(@id, @file,@type);";
                    com.Connection.Open();
                    com.ExecuteNonQuery();
                    com.Connection.Close();
                    com.Parameters.Clear();
                }
            }

            public void Insert(MySqlCommand commande)
            {               

                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdSolvaRia;
                commande.Parameters.Add("@file", MySqlDbType.LongBlob).Value = Fichier;
                commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)TypeMiseAJour;

                // Inserted through the file's transaction, so the stored bytes disappear if any
                // product line fails.
                commande.CommandText = "insert into solvaria_fichier values(@id, @file,@type);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
               
            }
        }

        public class NoteProduitVenduEnLigne
        {
            public string name { get; set; }
            public string[] value { get; set; }


        }
        #endregion
    }
}
