/*
 * Keeps a list of set details and supplies predicates that test a transaction line against the
 * form's current state: the detail being edited, the set of the menu being edited, and the return
 * adjustment line. The set tests accept only set-type lines and treat two missing ids as equal.
 */
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Ensemble_produits;
using static RENSATIX.Entites.Transaction;
using DetailEnsembleInterface = Interfaces.Entites.EnsembleProduit.Detail;
using EnsembleProduit = RENSATIX.Ensemble_produits.EnsembleProduit;

namespace RENSATIX;

public partial class frmTransaction2 : QRibbonForm
{
    private void AjouterDetailEnsemble(DetailEnsembleInterface d)
	{
		// The interface detail is wrapped in a new EnsembleProduit.Detail before it is stored in
		// the list.
		lstEnsembleDetails.Add(new EnsembleProduit.Detail(d));
	}

	private bool EstEnsembleDuDetailEnCours(Detail d)
	{
		object result;
		if (d.TypeLigne == Detail.TypeDeLigne.ensemble)
		{
			int? idTransactionEnsemble = d.IdTransactionEnsemble;
			int? idTransactionEnsemble2 = detailEnCours.IdTransactionEnsemble;
			// Ids match only if both are null or both hold the same value; for example, null
			// against 0 is false because HasValue differs.
			result = ((idTransactionEnsemble.GetValueOrDefault() == idTransactionEnsemble2.GetValueOrDefault()) & (idTransactionEnsemble.HasValue == idTransactionEnsemble2.HasValue));
		}
		else
		{
			result = false;
		}
		return (bool)result;
	}

	private bool EstLigneDuDetailEnCours(Detail d)
	{
		// This matches on the line id, and only for lines of detail type.
		return d.IdLigneTransaction == detailEnCours.IdLigneTransaction && d.TypeLigne == Detail.TypeDeLigne.detail;
	}

	private bool EstEnsembleDuMenuEnCours(Detail d)
	{
		object result;
		if (d.TypeLigne == Detail.TypeDeLigne.ensemble)
		{
			int? idTransactionEnsemble = d.IdTransactionEnsemble;
			int? num = idTransactionEnsembleMenuEnCours;
			// This uses the same nullable comparison as the current-detail set test.
			result = ((idTransactionEnsemble.GetValueOrDefault() == num.GetValueOrDefault()) & (idTransactionEnsemble.HasValue == num.HasValue));
		}
		else
		{
			result = false;
		}
		return (bool)result;
	}

	private bool EstLigneCodeAjustementRetour(Detail d)
	{
		return d.TypeLigne == Detail.TypeDeLigne.detail && d.IdLigneTransaction == dtlCodeAjustementRetour.IdLigneTransaction;
	}
}
