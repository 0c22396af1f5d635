# Stand-in for the Discord desktop client: serves its IPC socket and prints each frame it receives as a JSON line.
import getpass, json, os, socketserver, struct


class Client(socketserver.StreamRequestHandler):
    def handle(self):
        while head := self.rfile.read(8):
            op, size = struct.unpack('<ii', head)
            frame = json.loads(self.rfile.read(size))
            print(json.dumps({'op': op, 'data': frame}), flush=True)
            if op == 0:
                user = {'id': str(os.getuid()), 'username': getpass.getuser()}
                reply = {'cmd': 'DISPATCH', 'evt': 'READY', 'data': {'v': frame['v'], 'user': user}}
            elif op == 1:
                reply = {'cmd': frame['cmd'], 'nonce': frame.get('nonce'), 'data': frame['args'].get('activity')}
            else:
                return
            body = json.dumps(reply).encode()
            self.wfile.write(struct.pack('<ii', 1, len(body)) + body)


path = os.path.join(os.environ.get('XDG_RUNTIME_DIR', '/tmp'), 'discord-ipc-0')
if os.path.exists(path):
    os.remove(path)
socketserver.ThreadingUnixStreamServer(path, Client).serve_forever()
