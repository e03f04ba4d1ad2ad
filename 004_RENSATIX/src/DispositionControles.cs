// Rangement simple des contrôles pour les blocs Designer reconstruits (X.Controles.Designer.cs) : création nommée et grille.
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace RENSATIX
{
    internal static class DispositionControles
    {
        private static readonly ConditionalWeakTable<Control, int[]> curseurs = new ConditionalWeakTable<Control, int[]>();

        // Crée un contrôle nommé (parent null : à placer plus tard avec P) ; les boutons, cases, groupes et onglets
        // prennent un libellé tiré du nom.
        public static T C<T>(Control parent, string nom, string texte = null) where T : Control, new()
        {
            var c = new T { Name = nom };
            if (c is ButtonBase || c is GroupBox || c is TabPage) c.Text = texte ?? Libelle(nom);
            else if (texte != null) c.Text = texte;
            if (c is DataGridView g) g.AllowUserToAddRows = false;
            if (c is DataGridView || c is ListView || c is TreeView) c.Size = new Size(940, 180);
            else if (c is RichTextBox) c.Size = new Size(620, 60);
            else if (c is PictureBox b) { b.Size = new Size(24, 24); b.BorderStyle = BorderStyle.FixedSingle; }
            else if (c is Panel || c is GroupBox || c is TabControl) c.Size = new Size(10, 10);
            else if (c is ButtonBase && !(c is Button)) c.Size = new Size(300, 22);
            else if (!(c is UserControl)) c.Size = new Size(c is Label ? 300 : 180, c.Height);
            return parent == null ? c : P(parent, c);
        }

        // Nomme un contrôle déjà créé et le place à la main dans son parent (position, largeur, hauteur).
        public static T Placer<T>(T c, Control parent, string nom, int x, int y, int l, int h, string texte = null) where T : Control
        {
            c.Name = nom; c.Location = new Point(x, y); c.Size = new Size(l, h);
            if (texte != null) c.Text = texte;
            if (c is DataGridView g) g.AllowUserToAddRows = false;
            parent?.Controls.Add(c);
            return c;
        }

        // Crée un contrôle nommé et le place à la main dans son parent (position, largeur, hauteur).
        public static T X<T>(Control parent, string nom, int x, int y, int l, int h, string texte = null) where T : Control, new()
        {
            var c = C<T>(null, nom, texte);
            c.Bounds = new Rectangle(x, y, l, h);
            parent?.Controls.Add(c);
            return c;
        }

        // "btnRechercherTransfert" -> "Rechercher transfert"
        public static string Libelle(string nom)
        {
            var m = Regex.Match(nom, "^([a-z]+|Col(umn)?)(?=[A-Z0-9])");
            var s = Regex.Replace(nom.Substring(m.Length), "(?<=[a-z0-9])([A-Z])", " $1").ToLower();
            return s.Length > 0 ? char.ToUpper(s[0]) + s.Substring(1) : nom;
        }

        // Range c dans son parent : trois cases de 320 px par rangée (deux dans un panneau), un champ de saisie
        // précédé d'une étiquette tirée de son nom ; grilles, listes et conteneurs larges prennent une rangée à eux.
        // Un panneau ou un groupe grandit avec son contenu, un onglet fait grandir son TabControl.
        public static T P<T>(Control parent, T c) where T : Control
        {
            bool page = parent is Form || parent is TabPage || parent is SplitterPanel;
            if (!curseurs.TryGetValue(parent, out var k)) curseurs.Add(parent, k = new[] { 0, parent is Form ? 30 : parent is GroupBox ? 18 : 6, 0 });
            if (c.Width > 330 && !(c is Label) && !(c is ButtonBase))
            {
                if (k[0] > 0) { k[1] += k[2] + 6; k[0] = k[2] = 0; }
                c.Location = new Point(6, k[1]); k[1] += c.Height + 6;
            }
            else
            {
                int x = 6 + 320 * k[0];
                if (c is TextBoxBase || c is ComboBox || c is UpDownBase || c is DateTimePicker || c is UserControl || c is ListBox)
                {
                    parent.Controls.Add(new Label { Text = Libelle(c.Name), Location = new Point(x, k[1] + 3), Size = new Size(125, 18) });
                    x += 130;
                }
                c.Location = new Point(x, k[1]); k[2] = System.Math.Max(k[2], c.Height);
                if (++k[0] == (page ? 3 : 2)) { k[1] += k[2] + 6; k[0] = k[2] = 0; }
            }
            parent.Controls.Add(c);
            if (parent is TabPage && parent.Parent is TabControl t) t.Size = new Size(System.Math.Max(t.Width, c.Right + 16), System.Math.Max(t.Height, c.Bottom + 36));
            else if (!page && !(parent is TabControl)) parent.Size = new Size(System.Math.Max(parent.Width, c.Right + 6), System.Math.Max(parent.Height, c.Bottom + 6));
            return c;
        }
    }
}
