insert into geolocalisation_s (idpays, code_postal, latitude, longitude, ville) values (1, 'H2X', '45.5120', '-73.5700', 'Montréal');
insert into geolocalisation_s (idpays, code_postal, latitude, longitude, ville) values (1, 'G1R', '46.8120', '-71.2140', 'Québec');
insert into geolocalisation_s (idpays, code_postal, latitude, longitude, ville) values (1, 'J4K', '45.5310', '-73.5180', 'Longueuil');
