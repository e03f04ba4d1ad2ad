/*
 * Predicates over Entites.Projet rows that match a total line whose group name and group id both
 * agree with the group selected in cmbGroupe.
 */
using System;

namespace RENSATIX;

public partial class frmGenererSoumission : Qios.DevSuite.Components.Ribbon.QRibbonForm
{
    /// <summary>
    /// Names are compared after trimming and upper-casing, so " Plomberie" matches "PLOMBERIE"; a
    /// null SelectedValue converts to id 0.
    /// </summary>
    private bool EstTotalGroupeExistant(Entites.Projet p) => p.TypeDeLigne == Entites.Projet.TypeLigne.total && p.NomGroupe.Trim().ToUpper() == cmbGroupe.Text.Trim().ToUpper() && p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue);

    private bool EstTotalProduitHorsGroupe(Entites.Projet p) => p.TypeDeLigne == Entites.Projet.TypeLigne.total && p.NomGroupe.Trim().ToUpper() == cmbGroupe.Text.Trim().ToUpper() && p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue);

    /// <summary>
    /// Uses the same total-line, name and id test as EstTotalGroupeExistant.
    /// </summary>
    private bool EstTotalModeleHorsGroupe(Entites.Projet p) => p.TypeDeLigne == Entites.Projet.TypeLigne.total && p.NomGroupe.Trim().ToUpper() == cmbGroupe.Text.Trim().ToUpper() && p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue);

    private bool EstTotalModeleDesGroupes(Entites.Projet p) => p.TypeDeLigne == Entites.Projet.TypeLigne.total && p.NomGroupe.Trim().ToUpper() == cmbGroupe.Text.Trim().ToUpper() && p.IdGroupe == Convert.ToInt32(cmbGroupe.SelectedValue);
}
