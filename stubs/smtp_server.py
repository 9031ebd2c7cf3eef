# Stand-in for the mail server that MVP.MailMessage sends to: SMTP with STARTTLS and a login, on 127.0.0.1 only.
# Usage: /usr/bin/python3 stubs/smtp_server.py PORT MAILDIR  (each message received is saved into the Maildir folder)
import os
import ssl
import subprocess
import sys
import tempfile
import threading

from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult


def make_context(folder):
    # самоподписанный сертификат, сделанный при старте
    cert, key = os.path.join(folder, "cert.pem"), os.path.join(folder, "key.pem")
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-keyout", key, "-out", cert,
                    "-days", "1", "-subj", "/CN=localhost"], check=True, capture_output=True)
    context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
    context.set_ciphers("DEFAULT:@SECLEVEL=0")  # клиент TLS в Mono предлагает только такие алгоритмы подписи
    context.load_cert_chain(cert, key)
    return context


def accept_login(server, session, envelope, mechanism, auth_data):
    # принимаем любой логин, который дал клиент
    return AuthResult(success=True)


def main():
    port, maildir = int(sys.argv[1]), sys.argv[2]
    with tempfile.TemporaryDirectory() as folder:
        controller = Controller(Mailbox(maildir), hostname="127.0.0.1", port=port, tls_context=make_context(folder),
                                require_starttls=True, authenticator=accept_login, auth_required=True)
        controller.start()
        print(f"listening on 127.0.0.1:{port}, saving to {maildir}", flush=True)
        try:
            threading.Event().wait()
        except KeyboardInterrupt:
            pass
        finally:
            controller.stop()


if __name__ == "__main__":
    main()
