#!/usr/bin/env python3
"""Local FTP server for the updater (HXUpdateExe) and the auto-update service (HXAutoUpdate).

Serves ROOT on 127.0.0.1 with one user (Debian's python3-pyftpdlib). The .NET FtpWebRequest asks SIZE
without switching to binary mode first; pyftpdlib refuses SIZE in ASCII mode, so it is allowed here.

    python3 ftpserver.py ROOT [--port 2121] [--user hxupdate] [--password hxupdate]
"""
import argparse

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer


class Handler(FTPHandler):
    def ftp_SIZE(self, path):
        current = self._current_type
        self._current_type = 'i'
        try:
            return FTPHandler.ftp_SIZE(self, path)
        finally:
            self._current_type = current


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument('root')
    parser.add_argument('--port', type=int, default=2121)
    parser.add_argument('--user', default='hxupdate')
    parser.add_argument('--password', default='hxupdate')
    args = parser.parse_args()
    authorizer = DummyAuthorizer()
    authorizer.add_user(args.user, args.password, args.root, perm='elr')
    Handler.authorizer = authorizer
    server = FTPServer(('127.0.0.1', args.port), Handler)
    server.serve_forever()


if __name__ == '__main__':
    main()
