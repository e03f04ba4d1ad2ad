#!/bin/sh
# Creates a RENSATIX company database from 004_RENSATIX/Scripts (schema + plainest seed), the vendor
# databases, and a MySQL user with its usager row (admin, every permission, a vendor number).
# Usage: create-company.sh DBNAME [USER] [PASSWORD] [EMAIL]
set -e
DB=${1:?usage: create-company.sh DBNAME [USER] [PASSWORD] [EMAIL]}
U=${2:-testeur}; P=${3:-motdepasse1}; E=${4:-$U@exemple.test}
R=$(cd "$(dirname "$0")/.." && pwd); S=$R/004_RENSATIX/Scripts
D=${MARIADB_DIR:-$R/.mariadb}
"$R/scripts/mariadb-start.sh" >/dev/null
M="mariadb --no-defaults -uroot --socket=$D/mysqld.sock"
$M < "$S/vendeurs.sql"
$M -e "create database if not exists \`$DB\` character set utf8mb4"
$M "$DB" < "$S/rensatix.sql"
if [ "$($M -N "$DB" -e 'select count(*) from parametre_compagnie')" = 0 ]; then
  $M "$DB" < "$S/donnees_base.sql"
  $M "$DB" < "$S/etiquette_fr.sql"
fi
$M "$DB" <<SQL
create user if not exists '$U'@'localhost' identified by '$P';
create user if not exists '$U'@'%' identified by '$P';
alter user '$U'@'localhost' identified by '$P';
alter user '$U'@'%' identified by '$P';
grant all on \`$DB\`.* to '$U'@'localhost', '$U'@'%';
grant all on pelvinia.* to '$U'@'localhost', '$U'@'%';
-- the new-company wizard (menuNouvelleCompagnie) creates its database as this user; the tests name it DBNAME_nouvelle
grant all on \`${DB}_nouvelle\`.* to '$U'@'localhost', '$U'@'%';
grant select on mysql.* to '$U'@'localhost', '$U'@'%';
grant process on *.* to '$U'@'localhost', '$U'@'%';
set @id = (select id from usager where nomusager = '$U' limit 1);
-- its vendor number (usager.novendeur, unique, as the user form frmUsager asks) is its id: a new sales slip takes it as salesperson
insert into usager (id, nomusager, idsuccursale, nom, prenom, actif, novendeur, courriel, motdepasse, estequipe, langue, nbre_instance, licence, visibilite)
  select n, '$U', 1, 'Testeur', 'Test', 1, n, '$E', '$P', 0, 0, 5, 0, 0 from (select coalesce(max(id), 0) + 1 n from usager) x where @id is null;
set @id = (select id from usager where nomusager = '$U' limit 1);
insert into usager_entente_service (idusager, date_accepter, type_entente) select @id, now(), t from (select 0 t union select 1) x
  where not exists (select 1 from usager_entente_service where idusager = @id);
insert into permission (idusager) select @id from dual where not exists (select 1 from permission where idusager = @id);
insert into permission_comptabilite (idusager) select @id from dual where not exists (select 1 from permission_comptabilite where idusager = @id);
-- the administrator is granted every permission; the columns that restrict rather than grant stay off
select concat('update permission set ', group_concat(concat('\`', column_name, '\` = ', column_name not in ('facturation_bloquer', 'seulement_ses_transactions',
    'projet_seulement_participant', 'projet_seulement_ses_observations', 'projet_seulement_ses_taches', 'feuille_de_temps_seulement_ses_shifts',
    'punch_seulement_horaire', 'punch_obligatoire_ref_projet'))), ' where idusager = ', @id) into @s
  from information_schema.columns where table_schema = database() and table_name = 'permission' and column_type = 'tinyint(1)';
prepare q from @s; execute q; deallocate prepare q;
select concat('update permission_comptabilite set ', group_concat(concat('\`', column_name, '\` = 1')), ' where idusager = ', @id) into @s
  from information_schema.columns where table_schema = database() and table_name = 'permission_comptabilite' and column_name <> 'idusager';
prepare q from @s; execute q; deallocate prepare q;
flush privileges;
SQL
echo "company database '$DB' ready; MySQL user '$U' / '$P'; usager.courriel '$E'"
