using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using static RENSATIX.Entites.Usager.RapportColonne;
using System.Security.Cryptography;
using System.ServiceModel;

namespace RENSATIX
{
    public partial class frmRechercheInv3Impression : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        #region Colonnes

        /// <summary>
        /// Méthode pour récupérer les colonnes choisies par l'usager à mettre dans le rapport
        /// </summary>
        /// <returns></returns>
        private List<ListeInventaire> ColonnesSelectionnees()
        {
            List<ListeInventaire> colonnes = new List<ListeInventaire>();

            // Pour chaque élément cochés de la liste
            foreach (DataRowView item in lstBoxColonnes.CheckedItems)
            {
                // The ID value of the row is cast to the enum. An ID with no matching member still
                // passes through as a numeric value.
                ListeInventaire c = (ListeInventaire)Convert.ToInt16(item["ID"]);

                // Si l'usager n'a pas le droit de voir le coût des produit, on ne mets pas les colonnes dans le rapport
                if (!Auth.Usager.Permissions.VoirCoutProduits)
                {
                    switch (c)
                    {
                        case ListeInventaire.coutMoyen:
                        case ListeInventaire.coutMoyenTotal:
                        case ListeInventaire.coutPromotion:
                        case ListeInventaire.coutTotal:
                        case ListeInventaire.coutUnitaire:
                        case ListeInventaire.profitPotentiel:
                        case ListeInventaire.provisionTransportUnitaire:
                        case ListeInventaire.surchargeAchat:
                        case ListeInventaire.coutPlusProvision:
                        case ListeInventaire.coutPlusProvisionTotal:
                            // Continue skips the Add, so a cost column never reaches the report
                            // for this user, even when it is ticked.
                            continue;
                    }
                }

                // On ajoute la colonne en question
                colonnes.Add(c);
            }


            // La date effective est placée juste après la colonne retiré ou discontinué
            if (colonnes.Contains(ListeInventaire.retire) || colonnes.Contains(ListeInventaire.discontinue))
            {
                // IndexOf gives -1 for a column that is absent, so when only one of retire and
                // discontinue is selected the larger index is the one present. Example: retire at
                // 2, discontinue absent gives -1, so the date goes in at index 3.
                int indexOfR = (colonnes.IndexOf(ListeInventaire.retire));
                int indexOfD = (colonnes.IndexOf(ListeInventaire.discontinue));

                if (indexOfR > indexOfD)
                    indexOfD = indexOfR;

                // The date is inserted even if the user did not tick it. If it was also ticked, it
                // appears twice, because only localisation is moved rather than duplicated.
                colonnes.Insert(indexOfD + 1, ListeInventaire.dateeffective);
            }

            // Vérifier si on veut groupper par localisation
            if (chkGrouperParLocalisation.Checked && colonnes.Contains(ListeInventaire.localisation))
            {
                // Remove takes out only the first occurrence, then Insert at 0 puts it back first,
                // so the group column leads the report.
                colonnes.Remove(ListeInventaire.localisation);
                colonnes.Insert(0, ListeInventaire.localisation);
            }

            return colonnes;
        }

        #endregion
    }
}
