insert into modele_etiquette values (null, 'Product label', 2.25, 1.25, '', 0, '', 1);
