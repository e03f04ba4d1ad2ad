#!/usr/bin/env python3
# Stand-in for Google Cloud Storage (a server that can't be had here), for the JSON API calls the program's
# storage client makes when STORAGE_EMULATOR_HOST points at it: list the objects of a bucket under a prefix,
# read an object's metadata or its content, upload (resumable or in one request) and delete. Each bucket is a
# folder of the data folder given on the command line; an object is a file of that folder, named by the
# object's name with "%" and "/" written "%25" and "%2F" (so "a//b" stays apart from "a/b").
# Usage: cloud_storage.py PORT DATA_FOLDER
import base64, gzip, hashlib, json, os, sys, threading, uuid
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs, unquote

DONNEES = "seaux"
envois = {}          # téléversements en cours : id -> [seau, nom, octets reçus]
verrou = threading.Lock()


def chemin(seau, nom):
    if not nom or nom in (".", "..") or "/" in seau or seau in (".", ".."):
        raise ValueError(nom)
    return os.path.join(DONNEES, seau, nom.replace("%", "%25").replace("/", "%2F"))


def nom_objet(fichier):
    return fichier.replace("%2F", "/").replace("%25", "%")


# CRC32C (Castagnoli), que le client compare au contenu qu'il a envoyé.
TABLE = []
for i in range(256):
    c = i
    for _ in range(8):
        c = (c >> 1) ^ 0x82F63B78 if c & 1 else c >> 1
    TABLE.append(c)


def crc32c(octets):
    c = 0xFFFFFFFF
    for b in octets:
        c = TABLE[(c ^ b) & 0xFF] ^ (c >> 8)
    return base64.b64encode((c ^ 0xFFFFFFFF).to_bytes(4, "big")).decode()


def metadonnees(seau, nom):
    p = chemin(seau, nom)
    st = os.stat(p)
    with open(p, "rb") as f:
        octets = f.read()
    moment = datetime.fromtimestamp(st.st_mtime, timezone.utc).strftime("%Y-%m-%dT%H:%M:%S.%fZ")
    generation = str(int(st.st_mtime * 1000000))
    return {"kind": "storage#object", "id": seau + "/" + nom + "/" + generation, "name": nom, "bucket": seau,
            "generation": generation, "metageneration": "1", "size": str(st.st_size),
            "contentType": "application/octet-stream", "timeCreated": moment, "updated": moment,
            "storageClass": "STANDARD", "crc32c": crc32c(octets),
            "md5Hash": base64.b64encode(hashlib.md5(octets).digest()).decode()}


def ecrire(seau, nom, octets):
    p = chemin(seau, nom)
    with open(p + ".part", "wb") as f:
        f.write(octets)
    os.replace(p + ".part", p)
    return metadonnees(seau, nom)


class Stockage(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def repondre(self, code, corps=b"", type_contenu="application/json", entetes=None):
        if isinstance(corps, (dict, list)):
            corps = json.dumps(corps).encode()
        self.send_response(code)
        self.send_header("Content-Type", type_contenu)
        self.send_header("Content-Length", str(len(corps)))
        for k, v in (entetes or {}).items():
            self.send_header(k, v)
        self.end_headers()
        if self.command != "HEAD":
            self.wfile.write(corps)

    def erreur(self, code, message):
        self.repondre(code, {"error": {"code": code, "message": message, "errors": [{"message": message, "reason": "notFound" if code == 404 else "invalid"}]}})

    def corps(self):
        longueur = int(self.headers.get("Content-Length") or 0)
        octets = self.rfile.read(longueur) if longueur else b""
        return gzip.decompress(octets) if self.headers.get("Content-Encoding") == "gzip" else octets

    # Chemin « /b/SEAU/o[/NOM] » (préfixes /storage/v1, /download/storage/v1, /upload/storage/v1 acceptés).
    def cible(self):
        url = urlsplit(self.path)
        parties = url.path.split("/")
        while parties and parties[0] in ("", "storage", "v1", "download", "upload"):
            parties.pop(0)
        params = {k: v[0] for k, v in parse_qs(url.query).items()}
        if len(parties) < 3 or parties[0] != "b" or parties[2] != "o":
            return None, None, params
        nom = unquote("/".join(parties[3:])) if len(parties) > 3 else None
        return unquote(parties[1]), nom, params

    def do_GET(self):
        seau, nom, params = self.cible()
        if seau is None:
            return self.erreur(404, "Not Found")
        if nom is None:
            prefixe = params.get("prefix", "")
            racine = os.path.join(DONNEES, seau)
            fichiers = os.listdir(racine) if os.path.isdir(racine) else []
            noms = [nom_objet(f) for f in fichiers if not f.endswith(".part") and nom_objet(f).startswith(prefixe)]
            return self.repondre(200, {"kind": "storage#objects", "items": [metadonnees(seau, n) for n in sorted(noms)]})
        try:
            p = chemin(seau, nom)
        except ValueError:
            return self.erreur(400, "Invalid object name")
        if not os.path.isfile(p):
            return self.erreur(404, "No such object: " + seau + "/" + nom)
        if params.get("alt") == "media":
            with open(p, "rb") as f:
                octets = f.read()
            m = metadonnees(seau, nom)
            return self.repondre(200, octets, m["contentType"], {"x-goog-generation": m["generation"], "x-goog-hash": "crc32c=" + m["crc32c"]})
        self.repondre(200, metadonnees(seau, nom))

    do_HEAD = do_GET

    def do_POST(self):
        seau, _, params = self.cible()
        octets = self.corps()
        if seau is None:
            return self.erreur(404, "Not Found")
        os.makedirs(os.path.join(DONNEES, seau), exist_ok=True)
        type_envoi = params.get("uploadType", "media")
        if type_envoi == "resumable":
            meta = json.loads(octets or b"{}")
            nom = params.get("name") or meta.get("name")
            ident = uuid.uuid4().hex
            with verrou:
                envois[ident] = [seau, nom, bytearray()]
            hote = self.headers.get("Host") or "127.0.0.1"
            lieu = "http://" + hote + "/upload/storage/v1/b/" + seau + "/o?uploadType=resumable&upload_id=" + ident
            return self.repondre(200, b"", entetes={"Location": lieu})
        if type_envoi == "multipart":
            # multipart/related : une partie JSON (le nom), puis le contenu.
            limite = self.headers.get_content_type() and self.headers.get_param("boundary")
            morceaux = octets.split(b"--" + limite.encode())
            parties = [m.split(b"\r\n\r\n", 1)[1][:-2] for m in morceaux[1:-1]]
            meta = json.loads(parties[0])
            return self.repondre(200, ecrire(seau, params.get("name") or meta["name"], parties[1]))
        self.repondre(200, ecrire(seau, params["name"], octets))

    # Morceaux d'un téléversement reprenable : « Content-Range: bytes A-B/TOTAL » (ou « bytes */TOTAL »).
    def do_PUT(self):
        _, _, params = self.cible()
        octets = self.corps()
        with verrou:
            envoi = envois.get(params.get("upload_id"))
        if envoi is None:
            return self.erreur(404, "No such upload")
        envoi[2].extend(octets)
        plage = (self.headers.get("Content-Range") or "").replace("bytes ", "")
        total = plage.split("/")[-1] if "/" in plage else "*"
        if total != "*" and len(envoi[2]) >= int(total):
            with verrou:
                envois.pop(params["upload_id"], None)
            return self.repondre(200, ecrire(envoi[0], envoi[1], bytes(envoi[2])))
        entetes = {"Range": "bytes=0-%d" % (len(envoi[2]) - 1)} if envoi[2] else {}
        self.repondre(308, b"", entetes=entetes)

    def do_DELETE(self):
        seau, nom, _ = self.cible()
        try:
            p = chemin(seau, nom) if seau and nom else None
        except ValueError:
            p = None
        if p is None or not os.path.isfile(p):
            return self.erreur(404, "No such object")
        os.remove(p)
        self.repondre(204)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 5085
    DONNEES = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), "seaux")
    os.makedirs(DONNEES, exist_ok=True)
    ThreadingHTTPServer(("127.0.0.1", port), Stockage).serve_forever()
