#!/usr/bin/env python3
"""Stand-in for the shop's SMTP server, which can't be had here (Debian's python3-aiosmtpd).

Listens on localhost:587 with STARTTLS (the certificate and key it is given, at
DEFAULT:@SECLEVEL=0, without which Mono's client fails the handshake) and AUTH, which it takes
only for the one account it was started with, after STARTTLS. Each message it receives is
stored in the mail folder as a JSON file: envelope sender and recipients, subject and the
decoded HTML body.

    smtp.py CERTIFICATE KEY USER PASSWORD MAIL_FOLDER
"""
import email
import email.policy
import json
import os
import ssl
import sys
import threading
import time

from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult, LoginPassword

CERTIFICATE, KEY, USER, PASSWORD, FOLDER = sys.argv[1:6]


class Store:
    async def handle_DATA(self, server, session, envelope):
        message = email.message_from_bytes(envelope.original_content, policy=email.policy.default)
        record = {"from": envelope.mail_from, "to": envelope.rcpt_tos, "subject": message["Subject"],
                  "html": message.get_body(("html", "plain")).get_content()}
        with open(os.path.join(FOLDER, f"{time.time_ns()}.json"), "w") as f:
            json.dump(record, f)
        return "250 OK stored"


def authenticate(server, session, envelope, mechanism, auth_data):
    return AuthResult(success=isinstance(auth_data, LoginPassword) and auth_data.login.decode() == USER
                      and auth_data.password.decode() == PASSWORD, handled=False)


context = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
context.set_ciphers("DEFAULT:@SECLEVEL=0")
context.load_cert_chain(CERTIFICATE, KEY)
Controller(Store(), hostname="localhost", port=587, tls_context=context, require_starttls=True,
           authenticator=authenticate, auth_require_tls=True).start()
threading.Event().wait()
