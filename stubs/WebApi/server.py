#!/usr/bin/env python3
"""Small stand-in for the maker's web service: the one call the plug-in makes.

POST /Management_CDrawingByProjectId with {"ProjectId": "..."} answers, as a flat JSON array, the
rows of the drawing table whose ProjectId matches ([] when none does). The drawing table is one
JSON file holding a flat array of rows.

Settings (environment): WEBAPI_PORT (default 5080), WEBAPI_DATA (default drawings.json beside this
file). It listens on 127.0.0.1 only.
"""
import json
import os
from http.server import BaseHTTPRequestHandler, HTTPServer

PORT = int(os.environ.get('WEBAPI_PORT', '5080'))
DATA = os.environ.get('WEBAPI_DATA', os.path.join(os.path.dirname(os.path.abspath(__file__)), 'drawings.json'))


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        if self.path != '/Management_CDrawingByProjectId':
            self.send_error(404)
            return
        request = json.loads(self.rfile.read(int(self.headers.get('Content-Length', 0))) or b'{}')
        with open(DATA, encoding='utf-8') as f:
            rows = [row for row in json.load(f) if str(row.get('ProjectId')) == str(request.get('ProjectId'))]
        body = json.dumps(rows, ensure_ascii=False).encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


if __name__ == '__main__':
    HTTPServer(('127.0.0.1', PORT), Handler).serve_forever()
