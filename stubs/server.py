#!/usr/bin/env python3
# Stand-in for the setup web service, which can't be had here. It prints each request it gets
# (method, path, query, body) and answers 200 with a short text, whatever the method.
# Use: python3 stubs/server.py [port]   (on 127.0.0.1; port 8080 when none is given)
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit


class Handler(BaseHTTPRequestHandler):
    def answer(self):
        url = urlsplit(self.path)
        body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        print(self.command, url.path, url.query, body.decode('ascii', 'replace'), flush=True)
        text = b'OK'
        self.send_response(200)
        self.send_header('Content-Length', str(len(text)))
        self.end_headers()
        self.wfile.write(text)

    def __getattr__(self, name):
        if name.startswith('do_'):
            return self.answer
        raise AttributeError(name)

    def log_message(self, format, *args):
        pass


HTTPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 8080), Handler).serve_forever()
