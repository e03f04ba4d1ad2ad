#!/usr/bin/env python3
# Stand-in for the outgoing mail server (SMTP, which can't be had here): on 127.0.0.1 it takes every message (EHLO/HELO, AUTH PLAIN/LOGIN accepted, MAIL, RCPT, DATA; no TLS) and writes each one as a .eml file in the given folder.
import itertools, os, socketserver, sys, time

DOSSIER = sys.argv[2] if len(sys.argv) > 2 else "recus"
NUMEROS = itertools.count(1)


class Session(socketserver.StreamRequestHandler):
    def repondre(self, ligne):
        self.wfile.write((ligne + "\r\n").encode())
        self.wfile.flush()

    def lire(self):
        return self.rfile.readline(1 << 20).decode("utf-8", "replace").rstrip("\r\n")

    def handle(self):
        self.repondre("220 127.0.0.1 ESMTP")
        expediteur, destinataires = None, []
        while True:
            ligne = self.lire()
            verbe = ligne[:4].upper()
            if verbe == "EHLO":
                self.repondre("250-127.0.0.1")
                self.repondre("250-8BITMIME")
                self.repondre("250 AUTH PLAIN LOGIN")
            elif verbe == "HELO":
                self.repondre("250 127.0.0.1")
            elif verbe == "AUTH":
                mots = ligne.split()
                if len(mots) > 1 and mots[1].upper() == "LOGIN":
                    if len(mots) < 3:
                        self.repondre("334 VXNlcm5hbWU6")
                        self.lire()
                    self.repondre("334 UGFzc3dvcmQ6")
                    self.lire()
                elif len(mots) == 2:
                    self.repondre("334 ")
                    self.lire()
                self.repondre("235 2.7.0 Authentication successful")
            elif verbe == "MAIL":
                expediteur, destinataires = ligne[10:].strip(), []
                self.repondre("250 2.1.0 OK")
            elif verbe == "RCPT":
                destinataires.append(ligne[8:].strip())
                self.repondre("250 2.1.5 OK")
            elif verbe == "DATA":
                if not destinataires:
                    self.repondre("503 5.5.1 No recipients")
                    continue
                self.repondre("354 End data with <CR><LF>.<CR><LF>")
                corps = bytearray()
                while True:
                    brute = self.rfile.readline()
                    if not brute or brute.rstrip(b"\r\n") == b".":
                        break
                    corps += brute[1:] if brute.startswith(b"..") else brute
                os.makedirs(DOSSIER, exist_ok=True)
                nom = os.path.join(DOSSIER, "%d-%d" % (time.time_ns(), next(NUMEROS)))
                with open(nom + ".tmp", "wb") as f:
                    f.write(corps)
                os.replace(nom + ".tmp", nom + ".eml")
                expediteur, destinataires = None, []
                self.repondre("250 2.0.0 OK")
            elif verbe == "RSET":
                expediteur, destinataires = None, []
                self.repondre("250 2.0.0 OK")
            elif verbe == "NOOP":
                self.repondre("250 2.0.0 OK")
            elif verbe == "QUIT":
                self.repondre("221 2.0.0 Bye")
                return
            elif not ligne:
                return
            else:
                self.repondre("502 5.5.2 Command not implemented")


class Serveur(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == "__main__":
    Serveur(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 5083), Session).serve_forever()
