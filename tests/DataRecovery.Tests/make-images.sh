#!/bin/bash
# Makes small sparse MBR disk images for FileSystemTests in the folder given as $1:
#   payload/      the files put on the volumes
#   fat16.img     FAT16, 2 KiB clusters   (partition type 0x06)
#   fat32.img     FAT32, 1 KiB clusters   (partition type 0x0c)
#   ntfs.img      NTFS, 4 KiB clusters    (partition type 0x07)
#   blank.img     an MBR partition that holds no file system
# FAT: files in folders, limit.bin (64 KiB, the trial limit), a long name, a fragmented FRAG.BIN;
# deleted photo1.jpg, small.txt (in the last cluster), the long-name file, DOCS/notes.txt and the
# folder PICS with photo2.jpg; on FAT16 the root and the folder MANY span more than one cluster.
# NTFS (root only, no offline mkdir): the same files but limit.bin, plus resident.txt, a named
# stream on doc.pdf, fragmented frag.bin, sparse.bin ending in a hole, a DOS 8.3 name after the
# long name; the records of photo1.jpg, small.txt, the long-name file and notes.txt are marked
# deleted.
set -eo pipefail
export MTOOLS_SKIP_CHECK=1 LC_ALL=C
out=$1; mkdir -p "$out/payload"; cd "$out/payload"
LONG=A_very_long_file_name_for_lfn_testing.txt

mk() { printf "$2" > "$1"; head -c "$3" /dev/urandom >> "$1"; }
mk photo1.jpg '\xff\xd8\xff\xe0\x00\x10JFIF\x00' 40000
mk photo2.jpg '\xff\xd8\xff\xe1\x00\x10Exif\x00' 150000
mk image.png '\x89PNG\r\n\x1a\n\x00\x00\x00\x0dIHDR' 30000
mk doc.pdf '%%PDF-1.4\n' 25000
mk archive.zip 'PK\x03\x04\x14\x00' 12000
mk frag-small.bin '' 20000
mk frag.bin '' 60000
mk limit.bin '' 65536
text() { (yes "$2" 2> /dev/null || true) | head -c "$3" > "$1"; }
text small.txt 'small text file' 170
text notes.txt 'some notes in a sixty kilobyte text file' 61440
text $LONG 'a file with a long name' 900
text resident.txt 'resident data crossing byte 510 of its MFT record' 401
text zone.txt '[ZoneTransfer] ZoneId=3' 26

# disk.img = MBR + one partition at LBA 2048 holding volume $1 of type $2
disk() {
  truncate -s $(( $(stat -c %s "$1") + 1048576 )) "$3"
  echo "start=2048, size=$(( $(stat -c %s "$1") / 512 )), type=$2, bootable" | sfdisk -q --label dos "$3"
  dd if="$1" of="$3" bs=1M seek=1 conv=notrunc,sparse status=none
  rm "$1"
}

fat() {  # fat <volume> <cluster bytes> <16|32>
  local v=../$1
  head -c "$2" /dev/urandom > filler.dat
  # small.txt goes to the last cluster while a sparse file holds all the others
  truncate -s $(( $(mdir -i $v ::/ | sed -n 's/ *\([0-9 ]*\) bytes free/\1/p' | tr -d ' ') - $2 )) hold.dat
  mcopy -i $v hold.dat small.txt ::/
  mdel -i $v ::/hold.dat
  rm hold.dat
  mcopy -i $v photo1.jpg $LONG archive.zip limit.bin ::/
  mmd -i $v ::/DOCS ::/DOCS/SUB ::/PICS
  mcopy -i $v doc.pdf notes.txt ::/DOCS/
  mcopy -i $v image.png ::/DOCS/SUB/
  mcopy -i $v photo2.jpg ::/PICS/
  mcopy -i $v frag-small.bin ::/FRAG.BIN
  mcopy -i $v filler.dat ::/FILLER.DAT
  # FAT16: a root and a folder with more entries than one cluster holds
  if [ "$3" = 16 ]; then
    for i in $(seq -w 13); do text Entry_${i}_of_a_directory_longer_than_a_cluster.txt "entry $i" 100; done
    mmd -i $v ::/MANY
    mcopy -i $v Entry_*.txt ::/
    mcopy -i $v Entry_*.txt ::/MANY/
  fi
  # FAT32: forget the FSInfo next-free hint, so the new FRAG.BIN reuses the freed clusters first
  [ "$3" = 32 ] && printf '\xff\xff\xff\xff' | dd of=$v bs=1 seek=$(( 512 + 492 )) conv=notrunc status=none
  mcopy -o -i $v frag.bin ::/FRAG.BIN
  mdel -i $v ::/photo1.jpg ::/small.txt ::/$LONG ::/DOCS/notes.txt
  mdeltree -i $v ::/PICS
}
mkfs.fat -C -F 16 -h 2048 -n FAT16TEST ../f16.vol $((63*1024)) > /dev/null
fat f16.vol 2048 16; cp filler.dat filler16.dat
disk ../f16.vol 0x06 ../fat16.img
mkfs.fat -C -F 32 -s 2 -h 2048 -n FAT32TEST ../f32.vol $((66*1024)) > /dev/null
fat f32.vol 1024 32; cp filler.dat filler32.dat
disk ../f32.vol 0x0c ../fat32.img

v=../n.vol
truncate -s 63M $v
mkntfs -q -F -Q -s 512 -c 4096 -p 2048 -H 255 -S 63 -L NTFSTEST $v 2> /dev/null
head -c 4096 /dev/urandom > filler.dat; cp filler.dat fillerntfs.dat
for f in photo1.jpg photo2.jpg small.txt $LONG archive.zip doc.pdf notes.txt image.png resident.txt; do
  ntfscp -q $v $f /$f
done
ntfscp -q $v frag-small.bin /frag.bin
ntfscp -q $v filler.dat /filler.dat
ntfscp -q $v frag.bin /frag.bin
ntfscp -q -N Zone.Identifier $v zone.txt /doc.pdf
# sparse.bin: a cluster of data, then a hole of two clusters that ntfstruncate leaves unallocated.
head -c 4096 /dev/urandom > sparse.bin
ntfscp -q $v sparse.bin /sparse.bin
ntfstruncate -q $v $(ntfsls -i $v | awk '$2 == "sparse.bin" {print $1}') 12288 2> /dev/null
head -c 8192 /dev/zero >> sparse.bin
# Mark records deleted: clear "in use" (bit 0 of the flags at record offset 22) and the record's
# bit in $MFT:$BITMAP. The $MFT is contiguous on a fresh volume; its bitmap is non-resident.
mft=$(( $(od -An -tu8 -j48 -N8 $v) * 4096 ))
bitmap=$(( $(ntfsinfo -v -i 0 $v | awk '/Dumping attribute \$BITMAP/ {b=1} b && /^\t\t\t0x/ {print $2; exit}') * 4096 ))
for f in photo1.jpg small.txt $LONG notes.txt; do
  n=$(ntfsls -i $v | awk -v f=$f '$2 == f {print $1}')
  printf '\x00' | dd of=$v bs=1 seek=$(( mft + n * 1024 + 22 )) conv=notrunc status=none
  byte=$(od -An -tu1 -j$(( bitmap + n / 8 )) -N1 $v)
  printf "\\x$(printf %02x $(( byte & ~(1 << (n % 8)) )))" | dd of=$v bs=1 seek=$(( bitmap + n / 8 )) conv=notrunc status=none
done
# The long-name file gets its DOS 8.3 name after the long one, as Windows keeps both: a $FILE_NAME
# in the DOS namespace (2) goes in right after the long one, which becomes Win32 (1). The record
# is edited with its update sequence (the last two bytes of each sector) undone, then redone.
r=$(( mft / 1024 + $(ntfsls -i $v | awk -v f=$LONG '$2 == f {print $1}') ))
dd if=$v of=record bs=1024 skip=$r count=1 status=none
num() { od -An -tu$2 -j$1 -N$2 record | tr -d ' '; }
le() { for i in $(seq 1 $2); do printf "\\x$(printf %02x $(( $1 >> 8 * (i - 1) & 255 )))"; done; }
put() { dd of=record bs=1 seek=$1 conv=notrunc status=none; }
get() { dd if=record bs=1 skip=$1 count=$2 status=none; }
usa=$(num 4 2)
for k in 1 2; do get $(( usa + 2 * k )) 2 | put $(( k * 512 - 2 )); done
a=$(num 20 2)
while [ $(num $a 4) != 48 ]; do a=$(( a + $(num $(( a + 4 )) 4) )); done
fn=$(( a + $(num $(( a + 20 )) 2) )); end=$(( a + $(num $(( a + 4 )) 4) ))
printf '\x01' | put $(( fn + 65 ))
{ printf '\x30\0\0\0\x78\0\0\0\0\0\x18\0\0\0'; le $(num 40 2) 2; printf '\x5a\0\0\0\x18\0\x01\0'
  get $fn 64; printf '\x0c\x02'; printf A_VERY~1.TXT | sed 's/./&\x00/g'; head -c 6 /dev/zero; } > dos
{ head -c $end record; cat dos; tail -c +$(( end + 1 )) record | head -c $(( 1024 - end - 120 )); } > record.new
mv record.new record
le $(( $(num 24 4) + 120 )) 4 | put 24
le $(( $(num 40 2) + 1 )) 2 | put 40
for k in 1 2; do get $(( k * 512 - 2 )) 2 | put $(( usa + 2 * k )); get $usa 2 | put $(( k * 512 - 2 )); done
dd if=record of=$v bs=1024 seek=$r conv=notrunc status=none
rm record dos
disk $v 0x07 ../ntfs.img

truncate -s 8M ../blank.vol
head -c 1048576 /dev/urandom | dd of=../blank.vol bs=1M seek=2 conv=notrunc status=none
disk ../blank.vol 0x07 ../blank.img
rm -f filler.dat
