#!/usr/bin/env python3
"""Stand-in for the web shop's webservice and image folder, which can't be had here.

Answers GET /api/carriers from its carriers file as {"carriers": [...]}, applying every
filter[field]=[value] it is sent, to a request whose HTTP Basic user is the API key it was
started with (else 401); serves the files under its image folder at /img/...

    shop.py PORT API_KEY CARRIERS_FILE IMAGE_FOLDER
"""
import base64
import json
import os
import re
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qsl, urlsplit

PORT, KEY, CARRIERS, IMAGES = int(sys.argv[1]), sys.argv[2], sys.argv[3], sys.argv[4]


class Shop(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        path = re.sub("/+", "/", url.path)
        if path == "/api/carriers":
            self.carriers(dict(parse_qsl(url.query)))
        elif path.startswith("/img/") and os.path.isfile(os.path.join(IMAGES, path[5:])):
            with open(os.path.join(IMAGES, path[5:]), "rb") as f:
                self.answer(200, "image/jpeg", f.read())
        else:
            self.answer(404, "text/plain", b"not found")

    def carriers(self, query):
        auth = self.headers.get("Authorization", "")
        user = base64.b64decode(auth[6:]).decode().split(":")[0] if auth.startswith("Basic ") else None
        if user != KEY:
            self.answer(401, "text/plain", b"401 Unauthorized")
            return
        with open(CARRIERS) as f:
            carriers = json.load(f)
        for name, value in query.items():
            field = re.fullmatch(r"filter\[(\w+)\]", name)
            if field:
                carriers = [c for c in carriers if str(c.get(field[1])) == value.strip("[]")]
        self.answer(200, "application/json", json.dumps({"carriers": carriers}).encode())

    def answer(self, status, kind, body):
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


ThreadingHTTPServer(("localhost", PORT), Shop).serve_forever()
