insert into modele_etiquette values (null, 'Étiquette produit', 2.25, 1.25, '', 0, '', 0);
