/*
 * Records that a transaction email was sent. A new tracking entry is stamped with the current
 * time, the transaction and its branch, and the logged-in user. It carries the courrielEnvoye
 * action, and its comment is the process name looked up from the email setting.
 */
using System;
using System.Windows.Forms;
using WELMEVEX;
using static RENSATIX.Entites.SuiviTransaction;
using RENSATIX.Entites;

namespace RENSATIX.Entites
{
    public class OutlookMail
    {
        Entites.Transaction transaction;
        Parametre.ParametreEnLigne.Courriel courriel;

        public OutlookMail(Entites.Transaction transac,Parametre.ParametreEnLigne.Courriel courriel)
        {
            this.transaction = transac;
            this.courriel = courriel;
        }
        private void OutlookMailSent(ref bool cancel)
        {
            // The comment is set after construction because the constructor receives null for the
            // trailing arguments.
            SuiviTransaction.Entete suivi = new SuiviTransaction.Entete(DateTime.Now, this.transaction.IdTransaction, Auth.Usager.Id, ActionPosee.courrielEnvoye, transaction.IdSuccursale, false, null, null);
            suivi.Commentaire = ECommerce.ProcessusToString((ECommerce.Processus)courriel.IdProcessus);
            suivi.Insert();
        }
    }
}
