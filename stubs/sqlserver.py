#!/usr/bin/env python3
"""SQL Server stand-in for SQLViewer (stubs/). Not SQL Server.

A small TDS 7.4 server on 127.0.0.1 whose SQL work is done by SQLite, one file per
database in the data folder (DIR/<name>.sqlite; master always exists). It answers what the
program's own code sends through System.Data.SqlClient in its jobs: the pre-login and login
handshake (one SQL Server login, no encryption, no Windows login), SQL batches (statements
end at a semicolon or at a line break before a line that starts a statement) and
sp_executesql calls with nvarchar parameters, the catalog tables sysdatabases, sysobjects,
syscolumns and systypes computed from each database's real schema, N'...' text literals, and
the T-SQL of the program's templates that SQLite does not take (transactions, DELETE without
FROM, CREATE/DROP DATABASE, SP_RENAME, SP_HELP, SP_WHO, SP_MONITOR). SqlCommandBuilder's
metadata queries for edited rows are not served; the program's grids are read-only, so none
are sent.

Start: python3 stubs/sqlserver.py --data DIR --login NAME:PASSWORD [--port 1433]
With --port 0 a free port is taken; the first line printed names it.
"""
import argparse
import datetime
import os
import re
import socketserver
import sqlite3
import struct
import sys
import threading

COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])   # Latin1_General_CI_AS
DONE_MORE, DONE_ERROR, DONE_COUNT = 0x01, 0x02, 0x10
CMD_SELECT, CMD_INSERT, CMD_DELETE, CMD_UPDATE = 0xC1, 0xC3, 0xC4, 0xC5
CATALOG = ('sysdatabases', 'sysobjects', 'syscolumns', 'systypes')
# SQL Server type names and their xtype codes, as systypes lists them; each is its own xusertype.
# systypes also lists sysname, which shares nvarchar's xtype and has xusertype 256.
TYPES = [('image', 34), ('text', 35), ('uniqueidentifier', 36), ('date', 40), ('tinyint', 48),
         ('smallint', 52), ('int', 56), ('real', 59), ('money', 60), ('datetime', 61),
         ('float', 62), ('ntext', 99), ('bit', 104), ('decimal', 106), ('numeric', 108),
         ('bigint', 127), ('varbinary', 165), ('varchar', 167), ('char', 175), ('nvarchar', 231),
         ('nchar', 239)]
TYPE_CODE = dict(TYPES)


class SqlError(Exception):
    def __init__(self, number, message, cls=16):
        Exception.__init__(self, message)
        self.number, self.message, self.cls = number, message, cls


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True

    def __init__(self, port, data, login):
        socketserver.ThreadingTCPServer.__init__(self, ('127.0.0.1', port), Session)
        self.data, (self.user, self.password) = data, login.split(':', 1)
        self.lock = threading.Lock()
        self.sessions = {}
        self.next_spid = 51
        self.last_monitor = datetime.datetime.now()
        self.counters = {'packets_received': 0, 'packets_sent': 0, 'total_errors': 0, 'connections': 0}
        os.makedirs(data, exist_ok=True)
        open(self.db_path('master'), 'ab').close()

    def db_path(self, name):
        return os.path.join(self.data, name + '.sqlite')

    def databases(self):
        return sorted(f[:-7] for f in os.listdir(self.data) if f.endswith('.sqlite'))

    def count(self, key):
        with self.lock:
            self.counters[key] += 1


def ucs2(s):
    return s.encode('utf-16-le')


def b_varchar(s):
    return bytes([len(ucs2(s)) // 2]) + ucs2(s)


def us_varchar(s):
    return struct.pack('<H', len(ucs2(s)) // 2) + ucs2(s)


def token(tok, body):
    return bytes([tok]) + struct.pack('<H', len(body)) + body


def done(status=0, cmd=0, rows=0, tok=0xFD):
    return struct.pack('<BHHQ', tok, status, cmd, rows)


def error_token(number, message, cls=16):
    body = struct.pack('<iBB', number, 1, cls) + us_varchar(message) + b_varchar('SQLVIEWER-STUB') + b_varchar('') + struct.pack('<i', 1)
    return token(0xAA, body)


def unquote(name):
    name = name.strip()
    if len(name) >= 2 and (name[0], name[-1]) in (('"', '"'), ('[', ']'), ("'", "'")):
        name = name[1:-1]
    return name


STARTS = ('SELECT', 'INSERT', 'UPDATE', 'DELETE', 'CREATE', 'DROP', 'ALTER', 'EXEC', 'EXECUTE',
          'BEGIN', 'COMMIT', 'ROLLBACK', 'SAVE')


def starts_statement(text, pos, cur):
    """Whether the line at text[pos] begins a new statement after the pieces `cur` of the
    current one: it starts with a statement word, not a SELECT that UNION, ALL, EXCEPT,
    INTERSECT, AS or an INSERT without VALUES or SELECT yet asks for."""
    word = re.compile(r'\s*(\w*)').match(text, pos).group(1).upper()
    if not (word in STARTS or word.startswith('SP_')):
        return False
    before = ''.join(cur)
    if not before.strip():
        return False
    if word != 'SELECT':
        return True
    last = re.search(r'(\w*)\W*$', before).group(1).upper()
    return last not in ('UNION', 'ALL', 'EXCEPT', 'INTERSECT', 'AS') and not re.match(
        r'\s*INSERT\b(?!.*\b(VALUES|SELECT)\b)', before, re.I | re.S)


def split_batch(text):
    """Splits a batch at the semicolons that stand outside quotes, brackets and comments, and at
    the line breaks outside parentheses before a line that starts a new statement; drops the N
    of N'...' text literals."""
    parts, cur, i, n, depth = [], [], 0, len(text), 0
    while i < n:
        c = text[i]
        if c == "'" and cur and cur[-1] in 'Nn' and not (len(cur) > 1 and (cur[-2][-1].isalnum() or cur[-2][-1] in '_@#$')):
            cur.pop()
        if c in '\'"[':
            end = ']' if c == '[' else c
            j = i + 1
            while j < n:
                if text[j] == end:
                    if j + 1 < n and text[j + 1] == end and end != ']':
                        j += 2
                        continue
                    break
                j += 1
            cur.append(text[i:j + 1])
            i = j + 1
        elif text.startswith('--', i):
            j = text.find('\n', i)
            i = n if j < 0 else j
        elif text.startswith('/*', i):
            j = text.find('*/', i + 2)
            i = n if j < 0 else j + 2
        elif c == ';' or (c == '\n' and depth == 0 and starts_statement(text, i + 1, cur)):
            parts.append(''.join(cur))
            cur, depth = [], 0
            i += 1
        else:
            depth += (c == '(') - (c == ')')
            cur.append(c)
            i += 1
    parts.append(''.join(cur))
    return [p.strip() for p in parts if p.strip()]


def column_type(values):
    kinds = set(type(v) for v in values if v is not None)
    if str in kinds or (bytes in kinds and len(kinds) > 1):
        return 'text'
    if bytes in kinds:
        return 'blob'
    if float in kinds:
        return 'float'
    if int in kinds:
        return 'int'
    return 'text'


def encode_value(kind, v, plp):
    if kind == 'int':
        return b'\x00' if v is None else b'\x08' + struct.pack('<q', int(v))
    if kind == 'float':
        return b'\x00' if v is None else b'\x08' + struct.pack('<d', float(v))
    if v is None:
        return b'\xff' * 8 if plp else b'\xff\xff'
    if kind == 'text':
        data = ucs2(v.decode('utf-8', 'replace') if isinstance(v, bytes) else str(v))
    else:
        data = v
    if plp:
        return struct.pack('<QI', len(data), len(data)) + data + (struct.pack('<I', 0) if data else b'')
    return struct.pack('<H', len(data)) + data


def result_set(names, rows):
    kinds = [column_type([r[i] for r in rows]) for i in range(len(names))]
    plp = []
    meta = bytearray(b'\x81' + struct.pack('<H', len(names)))
    for i, name in enumerate(names):
        meta += struct.pack('<IH', 0, 0x0009)
        kind = kinds[i]
        if kind == 'int':
            meta += b'\x26\x08'
            plp.append(False)
        elif kind == 'float':
            meta += b'\x6d\x08'
            plp.append(False)
        else:
            size = max([len(encode_value(kind, r[i], False)) - 2 for r in rows if r[i] is not None] or [0])
            plp.append(size > 8000)
            meta += (b'\xe7' if kind == 'text' else b'\xa5') + struct.pack('<H', 0xFFFF if plp[-1] else 8000)
            if kind == 'text':
                meta += COLLATION
        meta += b_varchar(name or '')
    out = bytearray(meta)
    for r in rows:
        out += b'\xd1'
        for i, v in enumerate(r):
            out += encode_value(kinds[i], v, plp[i])
    return bytes(out)


def sql_type(decl):
    """Maps a SQLite declared type to (SQL Server type, length, prec, scale)."""
    m = re.match(r'\s*([A-Za-z ]*?)\s*(?:\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\))?\s*$', decl or '')
    base = (m.group(1) if m else decl).lower().strip()
    size = int(m.group(2)) if m and m.group(2) else None
    scale = int(m.group(3)) if m and m.group(3) else 0
    fixed = {'tinyint': (1, 3), 'smallint': (2, 5), 'int': (4, 10), 'bigint': (8, 19),
             'real': (4, 24), 'float': (8, 53), 'money': (8, 19), 'bit': (1, 1),
             'datetime': (8, 23), 'date': (3, 10), 'uniqueidentifier': (16, 0), 'text': (16, 0),
             'ntext': (16, 0), 'image': (16, 0)}
    if base in fixed:
        length, prec = fixed[base]
        return base, length, prec, 0
    if base in ('decimal', 'numeric'):
        prec = size or 18
        return base, 5 if prec < 10 else 9 if prec < 20 else 13 if prec < 29 else 17, prec, scale
    if base in ('varchar', 'char', 'varbinary'):
        return base, size or 8000, size or 8000, 0
    if base in ('nvarchar', 'nchar'):
        return base, 2 * (size or 4000), size or 4000, 0
    if 'int' in base:
        return 'int', 4, 10, 0
    if 'char' in base or 'clob' in base or 'text' in base:
        return 'nvarchar', 8000, 4000, 0
    if 'real' in base or 'floa' in base or 'doub' in base:
        return 'float', 8, 53, 0
    if base == '' or 'blob' in base:
        return 'varbinary', 8000, 8000, 0
    return 'nvarchar', 8000, 4000, 0


class Session(socketserver.BaseRequestHandler):
    def setup(self):
        srv = self.server
        with srv.lock:
            self.spid = srv.next_spid
            srv.next_spid += 1
            srv.counters['connections'] += 1
        self.packet_size, self.db, self.dbname, self.user, self.host, self.cmd = 4096, None, '', '', '', 'AWAITING COMMAND'

    def finish(self):
        with self.server.lock:
            self.server.sessions.pop(self.spid, None)
        if self.db is not None:
            self.db.close()

    def read_exact(self, n):
        buf = b''
        while len(buf) < n:
            chunk = self.request.recv(n - len(buf))
            if not chunk:
                return None
            buf += chunk
        return buf

    def read_message(self):
        data, kind = b'', None
        while True:
            head = self.read_exact(8)
            if head is None:
                return None
            kind, status, length = struct.unpack('>BBH', head[:4])
            body = self.read_exact(length - 8)
            if body is None:
                return None
            self.server.count('packets_received')
            data += body
            if status & 0x01:
                return kind, data

    def send(self, payload, kind=0x04):
        size = self.packet_size - 8
        chunks = [payload[i:i + size] for i in range(0, len(payload), size)] or [b'']
        for n, chunk in enumerate(chunks):
            last = n == len(chunks) - 1
            self.request.sendall(struct.pack('>BBHHBB', kind, 1 if last else 0, len(chunk) + 8, self.spid, (n + 1) % 256, 0) + chunk)
            self.server.count('packets_sent')

    def handle(self):
        while True:
            msg = self.read_message()
            if msg is None:
                return
            kind, data = msg
            if kind == 0x12:
                self.send(self.prelogin())
            elif kind == 0x10:
                if not self.login(data):
                    return
            elif kind in (0x01, 0x03):
                self.cmd = 'SELECT'
                try:
                    self.send(self.batch(data) if kind == 0x01 else self.rpc(data))
                finally:
                    self.cmd = 'AWAITING COMMAND'

    def prelogin(self):
        options = [(0x00, struct.pack('>BBHH', 14, 0, 1000, 0)), (0x01, b'\x02'), (0x02, b'\x00'), (0x03, b''), (0x04, b'\x00')]
        head_len = 5 * len(options) + 1
        head, body = b'', b''
        for tok, value in options:
            head += struct.pack('>BHH', tok, head_len + len(body), len(value))
            body += value
        return head + b'\xff' + body

    def login(self, data):
        packet_size, flags2 = struct.unpack_from('<I', data, 8)[0], data[25]

        def field(offset):
            start, length = struct.unpack_from('<HH', data, offset)
            return data[start:start + 2 * length]
        self.host = field(36).decode('utf-16-le')
        user = field(40).decode('utf-16-le')
        password = bytes(((b ^ 0xA5) << 4 & 0xF0) | ((b ^ 0xA5) >> 4) for b in field(44)).decode('utf-16-le')
        database = field(68).decode('utf-16-le') or 'master'
        srv = self.server
        try:
            if flags2 & 0x80:
                raise SqlError(18452, 'Login failed. The login is from an untrusted domain and cannot be used with Windows authentication.', 14)
            if user != srv.user or password != srv.password:
                raise SqlError(18456, "Login failed for user '%s'." % user, 14)
            if database not in srv.databases():
                raise SqlError(4060, 'Cannot open database "%s" requested by the login. The login failed.' % database, 11)
        except SqlError as e:
            srv.count('total_errors')
            self.send(error_token(e.number, e.message, e.cls) + done(DONE_ERROR))
            return False
        self.packet_size = packet_size
        self.user, self.dbname = user, database
        self.db = sqlite3.connect(srv.db_path(database), isolation_level=None, timeout=5, check_same_thread=False)
        with srv.lock:
            srv.sessions[self.spid] = self
        out = token(0xE3, b'\x01' + b_varchar(database) + b_varchar('master'))
        out += token(0xE3, b'\x07' + bytes([5]) + COLLATION + b'\x00')
        out += token(0xE3, b'\x04' + b_varchar(str(self.packet_size)) + b_varchar('4096'))
        out += token(0xAD, b'\x01' + struct.pack('>I', 0x74000004) + b_varchar('SQLViewer stand-in') + bytes([14, 0, 3, 232]))
        self.send(out + done())
        return True

    # ---- SQL ----

    def batch(self, data):
        text = data[struct.unpack_from('<I', data, 0)[0]:].decode('utf-16-le')
        return self.execute(text, {}, 0xFD, final=True)

    def rpc(self, data):
        # sp_executesql, sent by its number (0xFFFF, 10), then the option flags
        pos = struct.unpack_from('<I', data, 0)[0] + 6
        values = []
        while pos < len(data):
            n = data[pos]
            pname = data[pos + 1:pos + 1 + 2 * n].decode('utf-16-le')
            pos, value = self.read_param(data, pos + 2 + 2 * n)
            values.append((pname, value))
        params = dict((p.lstrip('@'), v) for p, v in values[2:])
        body = self.execute(values[0][1], params, 0xFF, final=False)
        return body + b'\x79' + struct.pack('<i', 0) + done(tok=0xFE)

    def read_param(self, data, pos):
        """Reads an nvarchar value: type, max length, collation, length, text."""
        n = struct.unpack_from('<H', data, pos + 8)[0]
        return pos + 10 + n, data[pos + 10:pos + 10 + n].decode('utf-16-le')

    def execute(self, text, params, done_tok, final):
        out = bytearray()
        statements = split_batch(text)
        try:
            for i, stmt in enumerate(statements):
                more = DONE_MORE if (i < len(statements) - 1 or not final) else 0
                out += self.statement(stmt, params, done_tok, more)
            if not statements:
                out += done(DONE_MORE if not final else 0, tok=done_tok)
        except (SqlError, sqlite3.Error) as e:
            self.server.count('total_errors')
            if isinstance(e, SqlError):
                out += error_token(e.number, e.message, e.cls)
            else:
                out += error_token(50000, str(e))
            out += done(DONE_ERROR | (0 if final else DONE_MORE), tok=done_tok)
        return bytes(out)

    def statement(self, stmt, params, done_tok, more):
        low = ' '.join(stmt.split()).lower()
        if 'sys' in low or low.startswith('sp_help'):
            self.refresh_catalog()
        m = re.match(r'(begin|commit|rollback|save)(?:\s+tran(?:saction)?)?(?:\s+(\S+))?$', low)
        if m:
            verb, name = m.group(1), m.group(2)
            if verb == 'save' and not name:
                raise SqlError(102, "Incorrect syntax near 'TRAN'.")
            sql = {'begin': 'BEGIN', 'commit': 'COMMIT', 'rollback': 'ROLLBACK TO "%s"' % name if name else 'ROLLBACK',
                   'save': 'SAVEPOINT "%s"' % name}[verb]
            self.db.execute(sql)
            return done(more, tok=done_tok)
        m = re.match(r'(create|drop)\s+database\s*(.*)$', stmt, re.I | re.S)
        if m:
            return self.database_ddl(m.group(1).lower(), unquote(m.group(2))) + done(more, tok=done_tok)
        m = re.match(r"sp_rename\s*'((?:[^']|'')*)'\s*,\s*'((?:[^']|'')*)'$", stmt, re.I | re.S)
        if m:
            old, new = (s.replace("''", "'") for s in m.groups())
            self.db.execute('ALTER TABLE "%s" RENAME TO "%s"' % (old.replace('"', '""'), new.replace('"', '""')))
            return done(more, tok=done_tok)
        if low in ('sp_help', 'sp_who', 'sp_monitor'):
            names, rows = getattr(self, low)()
            return result_set(names, rows) + done(more | DONE_COUNT, CMD_SELECT, len(rows), done_tok)
        if re.match(r'delete\s+(?!from\b)', low):
            stmt = re.sub(r'^\s*delete\s+', 'DELETE FROM ', stmt, flags=re.I)
        cur = self.db.execute(stmt, params)
        if cur.description is not None:
            rows = cur.fetchall()
            names = [d[0] for d in cur.description]
            return result_set(names, rows) + done(more | DONE_COUNT, CMD_SELECT, len(rows), done_tok)
        verb = low.split(' ', 1)[0]
        cmd = {'insert': CMD_INSERT, 'update': CMD_UPDATE, 'delete': CMD_DELETE}.get(verb)
        if cmd:
            return done(more | DONE_COUNT, cmd, max(cur.rowcount, 0), done_tok)
        return done(more, tok=done_tok)

    def database_ddl(self, verb, name):
        srv = self.server
        if not name or re.search(r'[\\/\0]', name):
            raise SqlError(102, "Incorrect syntax near '%s'." % (name or ';'), 15)
        exists = name in srv.databases()
        if verb == 'create':
            if exists:
                raise SqlError(1801, "Database '%s' already exists. Choose a different database name." % name)
            open(srv.db_path(name), 'ab').close()
            return b''
        if not exists:
            raise SqlError(3701, "Cannot drop the database '%s', because it does not exist or you do not have permission." % name, 11)
        with srv.lock:
            busy = name == 'master' or any(s.dbname == name for s in srv.sessions.values())
        if busy:
            raise SqlError(3702, 'Cannot drop database "%s" because it is currently in use.' % name)
        os.remove(srv.db_path(name))
        return b''

    def refresh_catalog(self):
        db = self.db
        for t in CATALOG:
            db.execute('DROP TABLE IF EXISTS temp.%s' % t)
        db.execute('CREATE TEMP TABLE sysdatabases(name TEXT, dbid INTEGER)')
        db.execute('CREATE TEMP TABLE sysobjects(id INTEGER, name TEXT, xtype TEXT)')
        db.execute('CREATE TEMP TABLE syscolumns(id INTEGER, name TEXT, colid INTEGER, xtype INTEGER, xusertype INTEGER, length INTEGER, prec INTEGER, scale INTEGER, isnullable INTEGER)')
        db.execute('CREATE TEMP TABLE systypes(name TEXT, xtype INTEGER, xusertype INTEGER)')
        db.executemany('INSERT INTO temp.sysdatabases VALUES(?, ?)', [(n, i + 1) for i, n in enumerate(self.server.databases())])
        db.executemany('INSERT INTO temp.systypes VALUES(?, ?, ?)', [(n, x, x) for n, x in TYPES] + [('sysname', 231, 256)])
        objects = [(name, 'S' if name.startswith('sqlite_') else 'U' if kind == 'table' else 'V', 'main')
                   for kind, name in db.execute("SELECT type, name FROM main.sqlite_master WHERE type IN ('table', 'view')")]
        objects += [('sqlite_master', 'S', 'main')] + [(t, 'S', 'temp') for t in CATALOG]
        for oid, (name, xtype, schema) in enumerate(objects, 1):
            db.execute('INSERT INTO temp.sysobjects VALUES(?, ?, ?)', (oid, name, xtype))
            for cid, cname, decl, notnull, _, pk in db.execute('PRAGMA %s.table_info("%s")' % (schema, name.replace('"', '""'))).fetchall():
                tname, length, prec, scale = sql_type(decl)
                db.execute('INSERT INTO temp.syscolumns VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?)',
                           (oid, cname, cid + 1, TYPE_CODE[tname], TYPE_CODE[tname], length, prec, scale, 0 if notnull else 1))

    def sp_help(self):
        kinds = {'U': 'user table', 'V': 'view', 'S': 'system table'}
        rows = [(n, 'dbo', kinds[x]) for n, x in self.db.execute('SELECT name, xtype FROM temp.sysobjects ORDER BY name')]
        return ['Name', 'Owner', 'Object_type'], rows

    def sp_who(self):
        with self.server.lock:
            sessions = sorted(self.server.sessions.values(), key=lambda s: s.spid)
        rows = [(s.spid, 0, 'runnable' if s is self else 'sleeping', s.user, s.host, '0', s.dbname, s.cmd) for s in sessions]
        return ['spid', 'ecid', 'status', 'loginame', 'hostname', 'blk', 'dbname', 'cmd'], rows

    def sp_monitor(self):
        srv = self.server
        now = datetime.datetime.now()
        with srv.lock:
            last, srv.last_monitor = srv.last_monitor, now
            c = dict(srv.counters)
        row = (last.strftime('%Y-%m-%d %H:%M:%S'), now.strftime('%Y-%m-%d %H:%M:%S'), int((now - last).total_seconds()),
               c['packets_received'], c['packets_sent'], 0, c['total_errors'], c['connections'])
        return ['last_run', 'current_run', 'seconds', 'packets_received', 'packets_sent', 'packet_errors', 'total_errors', 'connections'], [row]


def main():
    ap = argparse.ArgumentParser(description='SQL Server stand-in for SQLViewer (TDS over SQLite).')
    ap.add_argument('--data', required=True, help='folder of the databases, one SQLite file each')
    ap.add_argument('--login', required=True, help='the one SQL Server login, NAME:PASSWORD')
    ap.add_argument('--port', type=int, default=1433)
    args = ap.parse_args()
    srv = Server(args.port, args.data, args.login)
    print('listening on 127.0.0.1:%d' % srv.server_address[1], flush=True)
    try:
        srv.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    sys.exit(main())
