#!/usr/bin/python3
# Stand-in for the Windows CE file system's rule that names ignore case: a pass-through FUSE file system laid over a
# folder of the device (the flash, a storage device), in which each name is found in any spelling and a new name keeps
# the spelling it is given. Usage: nocase.py FOLDER PID; it unmounts FOLDER once process PID has ended.
import os, subprocess, sys, threading, time
from fusepy import FUSE, FuseOSError, Operations

STAT = ('st_mode', 'st_ino', 'st_nlink', 'st_uid', 'st_gid', 'st_size', 'st_atime', 'st_mtime', 'st_ctime')
STATVFS = ('f_bsize', 'f_frsize', 'f_blocks', 'f_bfree', 'f_bavail', 'f_files', 'f_ffree', 'f_favail', 'f_namemax')


class NoCase(Operations):
    def __init__(self, folder, pid):
        self.folder, self.pid = folder, pid
        # The folder under the mount, reached through a descriptor opened before it.
        self.root = '/proc/self/fd/%d/' % os.open(folder, os.O_RDONLY)

    def init(self, path):
        threading.Thread(target=self.watch, daemon=True).start()

    def watch(self):
        while os.path.exists('/proc/%d' % self.pid):
            time.sleep(1)
        subprocess.call(['umount', '-l', self.folder])

    # The real path: each name as it is, or else the entry that differs from it only in case.
    def real(self, path):
        real = self.root
        for name in path.split('/'):
            if name:
                if not os.path.lexists(os.path.join(real, name)):
                    try:
                        name = next((n for n in os.listdir(real) if n.lower() == name.lower()), name)
                    except OSError:
                        pass
                real = os.path.join(real, name)
        return real

    def __call__(self, op, path, *args):
        try:
            return getattr(self, op)(path and self.real(path), *args)
        except OSError as e:
            raise FuseOSError(e.errno)

    def getattr(self, real, fh=None):
        st = os.lstat(real)
        return dict((k, getattr(st, k)) for k in STAT)

    def statfs(self, real):
        st = os.statvfs(real)
        return dict((k, getattr(st, k)) for k in STATVFS)

    def readdir(self, real, fh):
        return ['.', '..'] + os.listdir(real)

    def create(self, real, mode, fi=None):
        return os.open(real, os.O_RDWR | os.O_CREAT, mode)

    def open(self, real, flags):
        return os.open(real, flags)

    def read(self, real, size, offset, fh):
        return os.pread(fh, size, offset)

    def write(self, real, data, offset, fh):
        return os.pwrite(fh, data, offset)

    def truncate(self, real, length, fh=None):
        os.truncate(real, length)

    def flush(self, real, fh):
        return 0

    def fsync(self, real, datasync, fh):
        os.fsync(fh)

    def release(self, real, fh):
        os.close(fh)

    def rename(self, old, new):
        os.rename(old, self.real(new))

    def symlink(self, target, source):
        os.symlink(source, target)

    def link(self, target, source):
        os.link(self.real(source), target)

    def utimens(self, real, times=None):
        os.utime(real, times, follow_symlinks=False)

    mkdir, rmdir, unlink, chmod, chown, readlink = os.mkdir, os.rmdir, os.unlink, os.chmod, os.lchown, os.readlink


if __name__ == '__main__':
    FUSE(NoCase(sys.argv[1], int(sys.argv[2])), sys.argv[1], nonempty=True, use_ino=True, fsname='nocase', attr_timeout=0, entry_timeout=0, negative_timeout=0)
