/*
 * Represents one row of the transactions_conception_soumission table and moves it between the
 * database and the delivery screen. The constructors build either a bare group header or a full
 * row. The instance methods write the row back through parameterised commands, either on their own
 * Connexion or on a MySqlCommand the caller owns, so several writes can share one open connection.
 * The *String methods produce the same statements as literal SQL text, which callers can join and
 * run at once through ExecuteQueryText. ToVmLivraison reads the linked sales detail, product and
 * stock to work out how much of the row can still be delivered, and the nested LivraisonGroupe
 * links a row to a delivery.
 */
using System;
using System.Linq;
using MySqlConnector;
using RENSATIX.VirtualMode;

namespace RENSATIX.Entites
{
    public partial class Projet
    {
        /// <summary>
        /// Builds a group header row held only in memory: IdProjet stays 0 until Insert runs, and
        /// the same id goes into both IdGroupeVM and IdGroupe. Description and Note start empty
        /// rather than null because the String builders call Replace on them, which would throw on
        /// null.
        /// </summary>
        public Projet(int idgroupe, string nomgroupe, TypeLigne type)
        {
            IdGroupeVM = idgroupe;
            NomGroupe = nomgroupe;
            Description = Note = string.Empty;
            TypeDeLigne = type;
            IdGroupe = idgroupe;
            Modifie = false;
            EstUnique = false;
        }
        /// <summary>
        /// Rebuilds a full row from stored values, with OrdreLigne left at 0; the only difference
        /// from the next constructor is that ordering argument. GenererDansLaSoumission always
        /// starts false and QteExpedie null, whatever is stored, so callers must set them
        /// afterwards when they matter.
        /// </summary>
        public Projet(int idprojet, int idtransaction, int idgroupe, string description, decimal qte, int idunite,
            int nbrlogement, TypeLigne type, int idproduit, int idgroupderive, string nomgroupe, int idligne,
            TypeCategorie typeCat, int idSousGroupe, int idligneInstallation, bool modifie, decimal cout, decimal prix, string note, bool unique)
        {
            IdProjet = idprojet;
            IdTransaction = idtransaction;
            IdGroupe = idgroupe;
            Description = description;
            Quantite = qte;
            IdUnite = idunite;
            NbrLogement = nbrlogement;
            TypeDeLigne = type;
            IdGroupeDerive = idgroupderive;
            IdProduit = idproduit;
            NomGroupe = nomgroupe;
            IdLigneTransaction = idligne;
            TypeDeCategorie = typeCat;
            IdSousGroupe = idSousGroupe;
            IdLigneInstallation = idligneInstallation;
            Modifie = modifie;
            Cout = cout;
            Prix = prix;
            Note = note;
            GenererDansLaSoumission = false;
            QteExpedie = null;
            OrdreLigne = 0;
            EstUnique = unique;
            // A unique row that is not a total is detached from its group. With unique true and
            // type produits, IdGroupe ends as -1 even if idgroupe was 12, and Insert later writes
            // that -1. Total rows keep their group id.
            if (unique && !(TypeDeLigne == TypeLigne.total)) IdGroupe = -1;
        }
        /// <summary>
        /// Same as the previous constructor but keeps the stored line order in OrdreLigne, which
        /// Insert writes to the ordre column and UpdateOrdreLigne can change later.
        /// </summary>
        public Projet(int idprojet, int idtransaction, int idgroupe, string description, decimal qte, int idunite,
            int nbrlogement, TypeLigne type, int idproduit, int idgroupderive, string nomgroupe, int idligne,
            TypeCategorie typeCat, int idSousGroupe, int idligneInstallation, bool modifie, decimal cout, decimal prix, string note, int ordre, bool unique)
        {
            IdProjet = idprojet;
            IdTransaction = idtransaction;
            IdGroupe = idgroupe;
            Description = description;
            Quantite = qte;
            IdUnite = idunite;
            NbrLogement = nbrlogement;
            TypeDeLigne = type;
            IdGroupeDerive = idgroupderive;
            IdProduit = idproduit;
            NomGroupe = nomgroupe;
            IdLigneTransaction = idligne;
            TypeDeCategorie = typeCat;
            IdSousGroupe = idSousGroupe;
            IdLigneInstallation = idligneInstallation;
            Modifie = modifie;
            Cout = cout;
            Prix = prix;
            Note = note;
            GenererDansLaSoumission = false;
            QteExpedie = null;
            OrdreLigne = ordre;
            EstUnique = unique;
            // Same detachment rule as above: it runs after every field is set, so it overrides the
            // IdGroupe assigned at the top.
            if (unique && !(TypeDeLigne == TypeLigne.total)) IdGroupe = -1;
        }

        #region Variable Vue modèle
        public int OrdreSousGroupe { get; set; } // Utilisé pour classer les sous-groupe.  Provient de l'ordre du Standard Cost Structure.  Si non importé, calculé à part de 100
        public int MaxOrdreGroupe { get; set; } // Utilisé pour classer les groupes et sous-grupes
        public int IdGroupeVM { get; set; } // Le IdGroupe de la Vm-Liste
        public string NumeroProduit { get; set; } // Numero du produit, sert au tri pour les soumissions déjà calculées
        public string Code { get; set; } // Code=Numero du Stock, sert pour les stocks
        public decimal Total { get; set; }
        public string NomDuGroupeVM { get; set; } // Le Nom du groupe de la Vm-Liste
        public decimal? TotalAffichage;
        /// <summary>
        /// Quantity already shipped for this row. ToVmLivraison subtracts it from Quantite times
        /// NbrLogement and counts null as zero. Both full constructors reset it to null.
        /// </summary>
        public decimal? QteExpedie { get; set; }
        public bool EstForfaitaire;
        public int IdProduitPoseForf;
        public decimal Majoration;
        public bool EstNote;
        public int OrdreTotal;
        public bool EstDetailNote;
        public bool NeMatchPas;
        public bool Selectionne;
        /// <summary>
        /// Output of ToVmLivraison: cleared at the start of every call and set to true whenever
        /// that method returns null.
        /// </summary>
        public bool IgnorerPourLivraison;
        public int IdProjectPourProchaineSoumission;
        public decimal CoutSoumission;
        public decimal PrixSoumission;
        #endregion
        #region Variables Base de données
        public int IdProjet { get; set; }
        public int IdTransaction { get; set; } // Lien avec la transaction
        public int IdGroupe { get; set; } // Lien avec le groupe qu'il faut insérer dans la soumission
        public string Description { get; set; } // Description propre au projet. Provient de l'utilisateur
        public decimal Quantite { get; set; }
        public int IdUnite { get; set; }
        /// <summary>
        /// Never stored below 1: each Insert, Update and String builder turns 0 or a negative value
        /// into 1 on the object itself before writing. ToVmLivraison multiplies Quantite by it.
        /// </summary>
        public int NbrLogement { get; set; }
        public TypeLigne TypeDeLigne { get; set; }
        public int IdGroupeDerive { get; set; } // Si le produit provient d'un groupe
        public int IdProduit { get; set; }
        public string NomGroupe { get; set; } // pour en connaître le nom quand il est dans un groupe, c'est dans la soumission
        public int IdLigneTransaction { get; set; }
        public TypeCategorie TypeDeCategorie { get; set; }
        public int IdSousGroupe { get; set; }
        public int IdLigneInstallation { get; set; }
        public bool Modifie { get; set; }
        public decimal Cout { get; set; }
        public decimal Prix { get; set; }
        public string Note { get; set; }
        public int OrdreLigne { get; set; }
        public bool GenererDansLaSoumission { get; set; }
        public string DescriptionPose = string.Empty;
        /// <summary>
        /// When true on a non-total row, the constructors force IdGroupe to -1. Insert writes the
        /// flag as 0 or 1, but neither Update nor UpdateString changes it afterwards.
        /// </summary>
        public bool EstUnique { get; set; }
        #endregion
        #region Enum
        /// <summary>
        /// Stored as its integer value in type_ligne, from groupe 0 through forfaitaire 6, so
        /// reordering or inserting members would change the meaning of rows already saved.
        /// </summary>
        public enum TypeLigne { groupe, sousgroupe, produits, note, vide, total, forfaitaire }
        /// <summary>
        /// Stored as an integer in type_cat: materiaux 0, installation 1.
        /// </summary>
        public enum TypeCategorie { materiaux, installation }
        #endregion

        #region Database
        /// <summary>
        /// Inserts this row on its own connection and copies the generated key into IdProjet. The
        /// VALUES list names no columns, so the parameters must stay in the table's column order,
        /// with null first for the auto-increment key. A new table column needs a value here, in
        /// Insert(MySqlCommand) and in InsertString.
        /// </summary>
        public void Insert()
        {
            if (NbrLogement <= 0) NbrLogement = 1;
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commandeSQL = cnx.MySqlCommande;
                commandeSQL.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = IdTransaction;
                commandeSQL.Parameters.Add("@idgroupe", MySqlDbType.Int32).Value = IdGroupe;
                commandeSQL.Parameters.Add("@description", MySqlDbType.String).Value = Description;
                commandeSQL.Parameters.Add("@quantite", MySqlDbType.Decimal).Value = Quantite;
                commandeSQL.Parameters.Add("@idunite", MySqlDbType.Int32).Value = IdUnite;
                commandeSQL.Parameters.Add("@nbrlogement", MySqlDbType.Int32).Value = NbrLogement;
                commandeSQL.Parameters.Add("@type_ligne", MySqlDbType.Int16).Value = (int)TypeDeLigne;
                commandeSQL.Parameters.Add("@idgroupe_derive", MySqlDbType.Int32).Value = IdGroupeDerive;
                commandeSQL.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = IdProduit;
                commandeSQL.Parameters.Add("@nom_groupe", MySqlDbType.String).Value = NomGroupe;
                commandeSQL.Parameters.Add("@idligne", MySqlDbType.Int32).Value = IdLigneTransaction;
                commandeSQL.Parameters.Add("@type_cat", MySqlDbType.Int32).Value = (int)TypeDeCategorie;
                commandeSQL.Parameters.Add("@id_sous_groupe", MySqlDbType.Int32).Value = IdSousGroupe;
                commandeSQL.Parameters.Add("@idligneInstallation", MySqlDbType.Int32).Value = IdLigneInstallation;
                commandeSQL.Parameters.Add("@modifie", MySqlDbType.Int16).Value = Modifie;
                commandeSQL.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                commandeSQL.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                commandeSQL.Parameters.Add("@note", MySqlDbType.String).Value = Note;
                commandeSQL.Parameters.Add("@generer", MySqlDbType.Int16).Value = Convert.ToInt16(GenererDansLaSoumission);
                commandeSQL.Parameters.Add("@ordre", MySqlDbType.Int32).Value = OrdreLigne;
                commandeSQL.Parameters.Add("@unique", MySqlDbType.Int16).Value = Convert.ToInt16(EstUnique);


                commandeSQL.CommandText =
                    "insert into transactions_conception_soumission values(null, @idtransaction, @idgroupe, @description, @quantite, @idunite, @nbrlogement, @type_ligne, @idgroupe_derive, @idproduit, @nom_groupe, @idligne,@type_cat,@id_sous_groupe,@idligneInstallation,@modifie,@cout,@prix,@note,@generer,@ordre,@unique);";
                // The connection is opened only for this statement and closed right after. The
                // using block still disposes the Connexion if ExecuteNonQuery throws before Close
                // is reached.
                commandeSQL.Connection.Open();
                commandeSQL.ExecuteNonQuery();
                commandeSQL.Connection.Close();
                commandeSQL.Parameters.Clear();
                // LastInsertedId keeps the key of the executed insert, so reading it after
                // Parameters.Clear still gives this row's key.
                IdProjet = Convert.ToInt32(commandeSQL.LastInsertedId);
            }
        }
        /// <summary>
        /// Same insert on a command the caller owns. The caller opens and closes its connection,
        /// which lets many rows be inserted over one connection. Parameters are cleared after
        /// execution so the same command can take the next row's parameters without clashing names.
        /// </summary>
        public void Insert(MySqlCommand commande)
        {
            if (NbrLogement <= 0) NbrLogement = 1;
            commande.Parameters.Add("@idtransaction", MySqlDbType.Int32).Value = IdTransaction;
            commande.Parameters.Add("@idgroupe", MySqlDbType.Int32).Value = IdGroupe;
            commande.Parameters.Add("@description", MySqlDbType.String).Value = Description;
            commande.Parameters.Add("@quantite", MySqlDbType.Decimal).Value = Quantite;
            commande.Parameters.Add("@idunite", MySqlDbType.Int32).Value = IdUnite;
            commande.Parameters.Add("@nbrlogement", MySqlDbType.Int32).Value = NbrLogement;
            commande.Parameters.Add("@type_ligne", MySqlDbType.Int16).Value = (int)TypeDeLigne;
            commande.Parameters.Add("@idgroupe_derive", MySqlDbType.Int32).Value = IdGroupeDerive;
            commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = IdProduit;
            commande.Parameters.Add("@nom_groupe", MySqlDbType.String).Value = NomGroupe;
            commande.Parameters.Add("@idligne", MySqlDbType.Int32).Value = IdLigneTransaction;
            commande.Parameters.Add("@type_cat", MySqlDbType.Int32).Value = (int)TypeDeCategorie;
            commande.Parameters.Add("@id_sous_groupe", MySqlDbType.Int32).Value = IdSousGroupe;
            commande.Parameters.Add("@idligneInstallation", MySqlDbType.Int32).Value = IdLigneInstallation;
            commande.Parameters.Add("@modifie", MySqlDbType.Int16).Value = Modifie;
            commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
            commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
            commande.Parameters.Add("@note", MySqlDbType.String).Value = Note;
            commande.Parameters.Add("@generer", MySqlDbType.Int16).Value = Convert.ToInt16(GenererDansLaSoumission);
            commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = OrdreLigne;
            commande.Parameters.Add("@unique", MySqlDbType.Int16).Value = Convert.ToInt16(EstUnique);

            commande.CommandText =
                "insert into transactions_conception_soumission values(null, @idtransaction, @idgroupe, @description, @quantite, @idunite, @nbrlogement, @type_ligne, @idgroupe_derive, @idproduit, @nom_groupe, @idligne,@type_cat,@id_sous_groupe,@idligneInstallation,@modifie,@cout,@prix,@note,@generer,@ordre,@unique);";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
            IdProjet = Convert.ToInt32(commande.LastInsertedId);
        }
        /// <summary>
        /// Writes the editable columns back by IdProjet. idgroupe, type_ligne, idproduit, type_cat,
        /// id_sous_groupe, ordre_ligne and unique are left untouched. A changed product therefore
        /// needs UpdateIdProduitEtDescription, and a changed order needs UpdateOrdreLigne.
        /// </summary>
        public void Update()
        {
            if (NbrLogement <= 0) NbrLogement = 1;
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commandeSQL = cnx.MySqlCommande;
                commandeSQL.Parameters.Add("@idprojet", MySqlDbType.Int32).Value = IdProjet;
                commandeSQL.Parameters.Add("@description", MySqlDbType.String).Value = Description;
                commandeSQL.Parameters.Add("@quantite", MySqlDbType.Decimal).Value = Quantite;
                commandeSQL.Parameters.Add("@idunite", MySqlDbType.Int32).Value = IdUnite;
                commandeSQL.Parameters.Add("@nbrlogement", MySqlDbType.Int32).Value = NbrLogement;
                commandeSQL.Parameters.Add("@idgroupe_derive", MySqlDbType.Int32).Value = IdGroupeDerive;
                commandeSQL.Parameters.Add("@nom_groupe", MySqlDbType.String).Value = NomGroupe;
                commandeSQL.Parameters.Add("@idligne", MySqlDbType.Int32).Value = IdLigneTransaction;
                commandeSQL.Parameters.Add("@idligneInstallation", MySqlDbType.Int32).Value = IdLigneInstallation;
                commandeSQL.Parameters.Add("@modifie", MySqlDbType.Int16).Value = Modifie;
                commandeSQL.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                commandeSQL.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                commandeSQL.Parameters.Add("@note", MySqlDbType.String).Value = Note;
                commandeSQL.Parameters.Add("@generer", MySqlDbType.Int16).Value = Convert.ToInt16(GenererDansLaSoumission);

                commandeSQL.CommandText =
                    "update transactions_conception_soumission  set " +
                    " description =  @description, quantite = @quantite, idunite = @idunite, nbr_logement = @nbrlogement," +
                    "idgroupe_derive = @idgroupe_derive,  nom_groupe = @nom_groupe, id_ligne_transaction = @idligne, id_ligne_installation = @idligneInstallation, " +
                    "modifie = @modifie, cout = @cout, prix = @prix,note = @note, generer_dans_soumission = @generer" +
                    " where idprojet = @idprojet ";
                commandeSQL.Connection.Open();
                commandeSQL.ExecuteNonQuery();
                commandeSQL.Connection.Close();
                commandeSQL.Parameters.Clear();
            }
        }
        /// <summary>
        /// Same update as Update() on a caller-owned command whose connection must already be open.
        /// Parameters are cleared afterwards so the command can be reused.
        /// </summary>
        public void Update(MySqlCommand commande)
        {
            if (NbrLogement <= 0) NbrLogement = 1;
            commande.Parameters.Add("@idprojet", MySqlDbType.Int32).Value = IdProjet;
            commande.Parameters.Add("@description", MySqlDbType.String).Value = Description;
            commande.Parameters.Add("@quantite", MySqlDbType.Decimal).Value = Quantite;
            commande.Parameters.Add("@idunite", MySqlDbType.Int32).Value = IdUnite;
            commande.Parameters.Add("@nbrlogement", MySqlDbType.Int32).Value = NbrLogement;
            commande.Parameters.Add("@idgroupe_derive", MySqlDbType.Int32).Value = IdGroupeDerive;
            commande.Parameters.Add("@nom_groupe", MySqlDbType.String).Value = NomGroupe;
            commande.Parameters.Add("@idligne", MySqlDbType.Int32).Value = IdLigneTransaction;
            commande.Parameters.Add("@idligneInstallation", MySqlDbType.Int32).Value = IdLigneInstallation;
            commande.Parameters.Add("@modifie", MySqlDbType.Int16).Value = Modifie;
            commande.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
            commande.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
            commande.Parameters.Add("@note", MySqlDbType.String).Value = Note;
            commande.Parameters.Add("@generer", MySqlDbType.Int16).Value = Convert.ToInt16(GenererDansLaSoumission);

            commande.CommandText =
                "update transactions_conception_soumission  set " +
                " description =  @description, quantite = @quantite, idunite = @idunite, nbr_logement = @nbrlogement," +
                "idgroupe_derive = @idgroupe_derive,  nom_groupe = @nom_groupe, id_ligne_transaction = @idligne, id_ligne_installation = @idligneInstallation, " +
                "modifie = @modifie, cout = @cout, prix = @prix,note = @note, generer_dans_soumission = @generer" +
                " where idprojet = @idprojet ";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }
        /// <summary>
        /// Writes only the note column and leaves every other stored column as it is.
        /// </summary>
        public void UpdateNote()
        {
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commandeSQL = cnx.MySqlCommande;
                commandeSQL.Parameters.Add("@idprojet", MySqlDbType.Int32).Value = IdProjet;
                commandeSQL.Parameters.Add("@note", MySqlDbType.String).Value = Note;

                commandeSQL.CommandText =
                    "update transactions_conception_soumission  set " +
                    " note = @note" +
                    " where idprojet = @idprojet ";
                commandeSQL.Connection.Open();
                commandeSQL.ExecuteNonQuery();
                commandeSQL.Connection.Close();
                commandeSQL.Parameters.Clear();
            }
        }
        /// <summary>
        /// Replaces the product id and description of this single row. Rows matched by sales line
        /// instead are handled by UpdateIdProduitParLigneTransaction.
        /// </summary>
        public void UpdateIdProduitEtDescription()
        {
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commandeSQL = cnx.MySqlCommande;
                commandeSQL.Parameters.Add("@idprojet", MySqlDbType.Int32).Value = IdProjet;
                commandeSQL.Parameters.Add("@description", MySqlDbType.String).Value = Description;
                commandeSQL.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = IdProduit;

                commandeSQL.CommandText =
                    "update transactions_conception_soumission  set " +
                    " description =  @description,idproduit = @idproduit" +
                    " where idprojet = @idprojet ";
                commandeSQL.Connection.Open();
                commandeSQL.ExecuteNonQuery();
                commandeSQL.Connection.Close();
                commandeSQL.Parameters.Clear();
            }
        }
        /// <summary>
        /// Same two-column update on a caller-owned command whose connection is already open.
        /// </summary>
        public void UpdateIdProduitEtDescription2(MySqlCommand commande)
        {
            commande.Parameters.Add("@idprojet", MySqlDbType.Int32).Value = IdProjet;
            commande.Parameters.Add("@description", MySqlDbType.String).Value = Description;
            commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = IdProduit;

            commande.CommandText =
                "update transactions_conception_soumission  set " +
                " description =  @description,idproduit = @idproduit" +
                " where idprojet = @idprojet ";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }
        /// <summary>
        /// Rewrites only cost and price for this row, by IdProjet.
        /// </summary>
        public void UpdateCoutEtPrix()
        {
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commandeSQL = cnx.MySqlCommande;
                commandeSQL.Parameters.Add("@cout", MySqlDbType.Decimal).Value = Cout;
                commandeSQL.Parameters.Add("@prix", MySqlDbType.Decimal).Value = Prix;
                commandeSQL.Parameters.Add("@idprojet", MySqlDbType.Int32).Value = IdProjet;

                commandeSQL.CommandText =
                    "update transactions_conception_soumission  set " +
                    " cout = @cout, prix = @prix" +
                    " where idprojet = @idprojet ";
                commandeSQL.Connection.Open();
                commandeSQL.ExecuteNonQuery();
                commandeSQL.Connection.Close();
                commandeSQL.Parameters.Clear();
            }
        }
        /// <summary>
        /// Saves OrdreLigne. Apart from Insert, this is the only code that writes ordre_ligne,
        /// since Update skips it.
        /// </summary>
        public void UpdateOrdreLigne()
        {
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commandeSQL = cnx.MySqlCommande;
                commandeSQL.Parameters.Add("@idprojet", MySqlDbType.Int32).Value = IdProjet;
                commandeSQL.Parameters.Add("@ordre", MySqlDbType.Int32).Value = OrdreLigne;

                commandeSQL.CommandText =
                    "update transactions_conception_soumission  set " +
                    " ordre_ligne = @ordre" +
                    " where idprojet = @idprojet ";
                commandeSQL.Connection.Open();
                commandeSQL.ExecuteNonQuery();
                commandeSQL.Connection.Close();
                commandeSQL.Parameters.Clear();
            }
        }
        /// <summary>
        /// Removes this row by IdProjet. This statement does not touch the links kept in
        /// transactions_conception_soumission_livraison.
        /// </summary>
        public void Delete()
        {
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commandeSQL = cnx.MySqlCommande;
                commandeSQL.Parameters.Add("@idprojet", MySqlDbType.Int32).Value = IdProjet;

                commandeSQL.CommandText =
                    "delete from transactions_conception_soumission where idprojet = @idprojet ";
                commandeSQL.Connection.Open();
                commandeSQL.ExecuteNonQuery();
                commandeSQL.Connection.Close();
                commandeSQL.Parameters.Clear();
            }
        }
        /// <summary>
        /// Issues the same description and idproduit update as UpdateIdProduitEtDescription, on its
        /// own connection.
        /// </summary>
        public void UpdateDuBonDeVente()
        {
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commandeSQL = cnx.MySqlCommande;
                commandeSQL.Parameters.Add("@idprojet", MySqlDbType.Int32).Value = IdProjet;
                commandeSQL.Parameters.Add("@description", MySqlDbType.String).Value = Description;
                commandeSQL.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = IdProduit;

                commandeSQL.CommandText =
                    "update transactions_conception_soumission  set " +
                    " description =  @description, idproduit = @idproduit" +
                    " where idprojet = @idprojet ";
                commandeSQL.Connection.Open();
                commandeSQL.ExecuteNonQuery();
                commandeSQL.Connection.Close();
                commandeSQL.Parameters.Clear();
            }
        }
        #endregion
        #region To Vm
        /// <summary>
        /// Builds the delivery line for this row, or returns null when nothing can be delivered. It
        /// loads the sales detail by IdLigneTransaction, the product by IdProduit and, when the
        /// detail has a stock id, the stock. It then starts from Quantite and adjusts it step by
        /// step. Products flagged IgnorerReserve are capped by what was sold but not yet shipped.
        /// All other products need a reservation and are capped by it.
        /// </summary>
        public VmLivraison ToVmLivraison()
        {
            IgnorerPourLivraison = false;
            string tag = string.Empty;
            // Code is passed unchanged as the tag argument of the VmLivraison built at the end.
            tag = Code;
            Transaction.Detail detail = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFacturation.GetDetailPourAffichage(IdLigneTransaction);
            Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(IdProduit);
            Stock ps = null;
            // ps stays null when the sales detail has no stock id. That skips the container
            // recalculation below and makes the product number be used.
            if (detail.IdStock.HasValue)
                ps = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(detail.IdStock.Value);
            // Find returns null when the product's category is not in LstCategories2, and that
            // null is passed on to AjusterQuantite.
            Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.categorie);
            decimal? qte = null;
            // The starting point is Quantite for one unit, not multiplied by NbrLogement. The caps
            // below only lower it, but the container recalculation can raise it before the final
            // cap.
            qte = new decimal?(this.Quantite);

            if (produit.IgnorerReserve)
            {
                // Remaining to ship is the quantity times the number of units, minus what was
                // already shipped. For example 4 × 3 − 5 = 7. The cap only lowers qte, so here qte
                // stays 4 because 7 is not below it.
                decimal restant = Quantite * NbrLogement - (QteExpedie.HasValue ? QteExpedie.Value : 0);
                if (restant < qte)
                    qte = restant;
                if (qte.HasValue)
                {
                    decimal qteAjustee = qte.Value;
                    // AjusterQuantite may change qteAjustee through its ref argument. When it does
                    // and a stock with a positive ContenantTotal is known, the quantity is rebuilt
                    // from whole containers and loose units.
                    Methodes.AjusterQuantite(produit, ps, cat, ref qteAjustee, false, false);
                    if (qteAjustee != qte.Value && ps != null && ps.ContenantTotal > 0)
                    {
                        Methodes.stCalcul calcul = Methodes.CalculDeLaQuantite(ps.ContenantTotal, ps.NbreUnite, qte.Value);
                        decimal qteParUnite = 0;
                        // Size of one unit inside a container. It stays 0 when the stock has no
                        // unit count, so the unit part below is skipped.
                        if (ps.NbreUnite > 0) qteParUnite = Convert.ToDecimal(ps.ContenantTotal / ps.NbreUnite);
                        decimal qteContenant = 0;
                        // Adds full containers and loose units, each rounded to four places. With
                        // Boite 2, ContenantTotal 10, NbreUnite 5 and Unite 3, qteParUnite is 2
                        // and qteContenant is 20 + 6 = 26.
                        if (calcul.Boite != 0)
                            qteContenant += Math.Round(calcul.Boite * ps.ContenantTotal, 4, MidpointRounding.AwayFromZero);
                        if (qteParUnite > 0 && calcul.Unite != 0)
                            qteContenant += Math.Round(calcul.Unite * qteParUnite, 4, MidpointRounding.AwayFromZero);
                        // The adjusted quantity wins only when the container total overshoots it
                        // while the starting quantity was below it. For example qte 9, qteAjustee
                        // 10 and qteContenant 12 give 10; in every other case the container total
                        // is used.
                        if (qteContenant > qteAjustee && qte.Value < qteAjustee)
                            qte = qteAjustee;
                        else
                            qte = qteContenant;
                    }
                }
                // Sold minus shipped on the sales detail, with nulls counted as zero. For example,
                // sold 20 and shipped 15 caps qte at 5, after the container step.
                decimal resteAExpedier = (detail.QteVendue.HasValue ? detail.QteVendue.Value : 0) -
                                         (detail.QteExpedie.HasValue ? detail.QteExpedie.Value : 0);
                if (resteAExpedier < qte)
                    qte = resteAExpedier;
                // Zero or negative means nothing is left to send, so the row is flagged and no
                // view model is built.
                if (qte <= 0)
                {
                    IgnorerPourLivraison = true;
                    return null;
                }
            }
            else
            {
                // Without a reservation on the sales detail there is nothing to deliver for this
                // kind of product, so the row is skipped before any quantity is computed.
                if (!detail.QteReserve.HasValue)
                {
                    IgnorerPourLivraison = true;
                    return null;
                }
                // Same remaining-quantity cap as in the branch above.
                decimal restant = Quantite * NbrLogement - (QteExpedie.HasValue ? QteExpedie.Value : 0);
                if (restant < qte)
                    qte = restant;
                // Unlike the branch above, the container adjustment runs here only for a positive
                // quantity.
                if (qte > 0)
                {
                    decimal qteAjustee = qte.Value;
                    Methodes.AjusterQuantite(produit, ps, cat, ref qteAjustee, false, false);
                    if (qteAjustee != qte.Value && ps != null && ps.ContenantTotal > 0)
                    {
                        Methodes.stCalcul calcul = Methodes.CalculDeLaQuantite(ps.ContenantTotal, ps.NbreUnite, qte.Value);
                        decimal qteParUnite = 0;
                        if (ps.NbreUnite > 0) qteParUnite = Convert.ToDecimal(ps.ContenantTotal / ps.NbreUnite);
                        decimal qteContenant = 0;
                        if (calcul.Boite != 0)
                            qteContenant += Math.Round(calcul.Boite * ps.ContenantTotal, 4, MidpointRounding.AwayFromZero);
                        if (qteParUnite > 0 && calcul.Unite != 0)
                            qteContenant += Math.Round(calcul.Unite * qteParUnite, 4, MidpointRounding.AwayFromZero);
                        if (qteContenant > qteAjustee && qte.Value < qteAjustee)
                            qte = qteAjustee;
                        else
                            qte = qteContenant;
                    }
                }
                // Final cap by the reserved quantity: with 3 reserved and qte 5, the result is 3.
                if (detail.QteReserve.Value < qte)
                    qte = detail.QteReserve.Value;
                // Reached when the reservation, or the remaining quantity, leaves nothing positive
                // to deliver.
                if (qte <= 0)
                {
                    IgnorerPourLivraison = true;
                    return null;
                }
            }

            string numprod = string.Empty;

            // The stock number replaces the product number only when a stock was found and its
            // number is above 1.
            if (ps != null && ps.numero > 1)
                numprod = ps.numero.ToString();
            else
                numprod = produit.numero;

            // The line takes its line number, description, sold quantity, note, piece and supplier
            // from the sales detail, using 0 when there is no supplier. The computed qte is the
            // quantity to deliver.
            VmLivraison vm = new VmLivraison(IdLigneTransaction, 0, detail.Ligne.ToString(), numprod, detail.Description,
                string.Empty, detail.QteVendue,0,
                qte, string.Empty, string.Empty, detail.Note, new DateTime(1, 1, 1), 0,
                VmLivraison.TypeLigne.entete, detail.Piece,
                detail.IdFournisseur.HasValue ? detail.IdFournisseur.Value : 0, tag,
                VmLivraison.Detaille.aucuneVentilation);
            // Marks the line as coming from the design tool and pre-selects it.
            vm.OutilConception = true;
            vm.Selectionne = true;
            return vm;

        }
        #endregion
        #region Database
        /// <summary>
        /// Builds the same insert as Insert() as literal SQL text, so callers can join many
        /// statements and run them with ExecuteQueryText. Text values go inside double quotes.
        /// Backslashes are doubled before quotes are escaped, so C:\x"y becomes C:\\x\"y.
        /// Description, NomGroupe and Note must not be null because Replace is called on each.
        /// </summary>
        public string InsertString()
        {
            if (NbrLogement <= 0) NbrLogement = 1;
            return string.Format("insert into transactions_conception_soumission values(null, {0}, {1}, \"{2}\", {3:0.00}," +
                " {4}, {5}, {6}, {7}, {8}, \"{9}\", {10},{11},{12},{13},{14},{15:0.00},{16:0.00},\"{17}\",{18},{19},{20});",
                IdTransaction, IdGroupe, Description.Replace("\\", "\\\\").Replace("'", "'").Replace("\"", "\\\""), Quantite.ToString().Replace(",", "."),
                IdUnite, NbrLogement, (int)TypeDeLigne, IdGroupeDerive, IdProduit,
                NomGroupe.Replace("\\", "\\\\").Replace("'", "'").Replace("\"", "\\\""), IdLigneTransaction, (int)TypeDeCategorie, IdSousGroupe,
                IdLigneInstallation, Convert.ToInt16(Modifie), Cout.ToString().Replace(",", "."), Prix.ToString().Replace(",", "."),
                Note.Replace("\\", "\\\\").Replace("'", "'").Replace("\"", "\\\""), Convert.ToInt16(GenererDansLaSoumission), OrdreLigne, Convert.ToInt16(EstUnique));
        }
        /// <summary>
        /// Text version of Update(). Argument 0 is IdProjet, used only in the WHERE clause. The
        /// columns match those Update writes, with the same escaping and decimal handling as
        /// InsertString.
        /// </summary>
        public string UpdateString()
        {
            if (NbrLogement <= 0) NbrLogement = 1;
            return string.Format("update transactions_conception_soumission  set  description =  \"{1}\", quantite = {2:0.00}, idunite = {3}, " +
                "nbr_logement = {4},idgroupe_derive = {5},  nom_groupe = \"{6}\", id_ligne_transaction = {7}, id_ligne_installation = {8}, modifie = {9}," +
                " cout = {10:0.00}, prix = {11:0.00},note = \"{12}\", generer_dans_soumission = {13} where idprojet = {0};",
                IdProjet, Description.Replace("\\", "\\\\").Replace("'", "'").Replace("\"", "\\\""), Quantite.ToString().Replace(",", "."),
                IdUnite, NbrLogement, IdGroupeDerive, NomGroupe.Replace("\\", "\\\\").Replace("'", "'").Replace("\"", "\\\""), IdLigneTransaction, IdLigneInstallation,
                Convert.ToInt16(Modifie), Cout.ToString().Replace(",", "."), Prix.ToString().Replace(",", "."), Note.Replace("\\", "\\\\").Replace("'", "'").Replace("\"", "\\\""),
                Convert.ToInt16(GenererDansLaSoumission));
        }
        /// <summary>
        /// Text version of UpdateNote; Note must not be null here because Replace is called on it.
        /// </summary>
        public string UpdateNoteString()
        {
            return string.Format("update transactions_conception_soumission  set  note = \"{1}\" where idprojet = {0};", IdProjet,
                Note.Replace("\\", "\\\\").Replace("'", "'").Replace("\"", "\\\""));
        }
        /// <summary>
        /// Text version of UpdateIdProduitEtDescription; Description must not be null.
        /// </summary>
        public string UpdateIdProduitEtDescriptionString()
        {
            return
                string.Format("update transactions_conception_soumission  set  description =  \"{1}\",idproduit = {2}  where idprojet = {0};",
                    IdProjet, Description.Replace("\\", "\\\\").Replace("'", "'").Replace("\"", "\\\""),
                    IdProduit);
        }
        /// <summary>
        /// Text version of UpdateCoutEtPrix. The comma-to-dot replacement keeps the decimal
        /// separator usable in SQL under any culture.
        /// </summary>
        public string UpdateCoutEtPrixString()
        {
            return string.Format("update transactions_conception_soumission  set  cout = {1:0.00}, prix = {2:0.00} where idprojet = {0};", IdProjet, Cout.ToString().Replace(",", "."), Prix.ToString().Replace(",", "."));
        }
        /// <summary>
        /// Text version of UpdateOrdreLigne, with both values written as plain integers.
        /// </summary>
        public string UpdateOrdreLigneString()
        {
            return string.Format("update transactions_conception_soumission  set  ordre_ligne = {1} where idprojet = {0};", IdProjet, OrdreLigne);
        }
        /// <summary>
        /// Text version of Delete, matching on IdProjet alone.
        /// </summary>
        public string DeleteString()
        {
            return string.Format("delete from transactions_conception_soumission where idprojet = {0};", IdProjet);
        }
        #endregion
        /// <summary>
        /// Runs any SQL text on its own connection, such as statements joined from the String
        /// builders. CommandTimeout is counted in seconds, so long batches have room to finish. A
        /// failure surfaces as an exception, so whenever the method returns, it returns true.
        /// </summary>
        public static bool ExecuteQueryText(string commandtext)
        {
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commandeSQL = cnx.MySqlCommande;

                commandeSQL.CommandText = commandtext;
                commandeSQL.CommandTimeout = 99999;
                commandeSQL.Connection.Open();
                commandeSQL.ExecuteNonQuery();
                commandeSQL.Connection.Close();
                commandeSQL.Parameters.Clear();
                return true;
            }
        }
        /// <summary>
        /// Sets the product on every row tied to a sales line, but only on rows with
        /// id_ligne_installation = 0. Rows linked to an installation line keep their product.
        /// </summary>
        public static void UpdateIdProduitParLigneTransaction(int idlignetransaction, int idproduit)
        {
            using (Connexion cnx = new Connexion(true))
            {
                MySqlCommand commandeSQL = cnx.MySqlCommande;
                commandeSQL.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = idproduit;
                commandeSQL.Parameters.Add("@idlignetransaction", MySqlDbType.Int32).Value = idlignetransaction;
                commandeSQL.CommandText =
                    "update transactions_conception_soumission  set idproduit = @idproduit where id_ligne_transaction = @idlignetransaction and id_ligne_installation = 0 ";
                commandeSQL.Connection.Open();
                commandeSQL.ExecuteNonQuery();
                commandeSQL.Connection.Close();
                commandeSQL.Parameters.Clear();
            }
        }
        /// <summary>
        /// Same update on a caller-owned command whose connection is already open. Parameters are
        /// cleared afterwards so the command can be reused.
        /// </summary>
        public static void UpdateIdProduitParLigneTransaction2(MySqlCommand commande, int idlignetransaction, int idproduit)
        {
            commande.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = idproduit;
            commande.Parameters.Add("@idlignetransaction", MySqlDbType.Int32).Value = idlignetransaction;
            commande.CommandText =
                "update transactions_conception_soumission  set idproduit = @idproduit where id_ligne_transaction = @idlignetransaction and id_ligne_installation = 0 ";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }
        /// <summary>
        /// One link between a conception row (IdProjet) and a delivery (IdLivraison). It is stored
        /// in transactions_conception_soumission_livraison under its own key, IdLivraisonGroupe.
        /// </summary>
        public class LivraisonGroupe
        {
            public int IdLivraisonGroupe, IdProjet, IdLivraison;
            public LivraisonGroupe(int id, int idprojet, int idlivraison)
            {
                IdLivraisonGroupe = id;
                IdProjet = idprojet;
                IdLivraison = idlivraison;
            }
            #region Database
            /// <summary>
            /// Inserts the link on its own connection and stores the generated key, which Delete
            /// later needs.
            /// </summary>
            public void Insert()
            {
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand commandeSQL = cnx.MySqlCommande;
                    commandeSQL.Parameters.Add("@idprojet", MySqlDbType.Int32).Value = IdProjet;
                    commandeSQL.Parameters.Add("@idlivraison", MySqlDbType.Int32).Value = IdLivraison;

                    commandeSQL.CommandText =
                        "insert into transactions_conception_soumission_livraison values(null, @idprojet, @idlivraison);";
                    commandeSQL.Connection.Open();
                    commandeSQL.ExecuteNonQuery();
                    commandeSQL.Connection.Close();
                    commandeSQL.Parameters.Clear();
                    IdLivraisonGroupe = Convert.ToInt32(commandeSQL.LastInsertedId);
                }
            }
            /// <summary>
            /// Same insert on a caller-owned command whose connection is already open. Parameters
            /// are cleared before the key is read so the command can be reused.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idprojet", MySqlDbType.Int32).Value = IdProjet;
                commande.Parameters.Add("@idlivraison", MySqlDbType.Int32).Value = IdLivraison;

                commande.CommandText =
                    "insert into transactions_conception_soumission_livraison values(null, @idprojet, @idlivraison);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                IdLivraisonGroupe = Convert.ToInt32(commande.LastInsertedId);
            }
            /// <summary>
            /// Deletes by IdLivraisonGroupe, so the object must hold a key from the constructor or
            /// from Insert.
            /// </summary>
            public void Delete()
            {
                using (Connexion cnx = new Connexion(true))
                {
                    MySqlCommand commandeSQL = cnx.MySqlCommande;
                    commandeSQL.Parameters.Add("@id", MySqlDbType.Int32).Value = IdLivraisonGroupe;
                    commandeSQL.CommandText =
                        "delete from transactions_conception_soumission_livraison where idLivraisonGroupe = @id";
                    commandeSQL.Connection.Open();
                    commandeSQL.ExecuteNonQuery();
                    commandeSQL.Connection.Close();
                    commandeSQL.Parameters.Clear();
                }
            }
            #endregion
        }
    }
}
