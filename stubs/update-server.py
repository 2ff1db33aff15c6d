#!/usr/bin/env python3
"""Stand-in for the update server that renewsnake asks. Serves the files of FOLDER on 127.0.0.1:PORT,
reached as an HTTP proxy (http_proxy=http://127.0.0.1:PORT): a request for
http://updates.example/app/P/version.txt is answered with FOLDER/app/P/version.txt, a missing file with 404.
Usage: update-server.py FOLDER PORT"""
import functools, http.server, sys, urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    def do_GET(self):
        self.path = urllib.parse.urlsplit(self.path).path
        super().do_GET()


handler = functools.partial(Handler, directory=sys.argv[1])
http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[2])), handler).serve_forever()
