/*
 Stage data: Resources/Stages/stage<stage+1>_<area+1>.csv, one file an area.
 Line 1: name,width,height,bbg,brain,lakeh
   bbg back field 0-10 (0 2 5 7 mountains in 4 tints, 1 a 6x5 picture, 3 4 6 9 10 one chip,
   8 a wall 8 chips high), brain rain 0-2, lakeh lake surface in chips (-1 none).
 Then height lines, the top row first: width chips of three numbers, hit,column,row
   (hit 0 free, 1 solid, 2 ledge; chip = row*32+column of game_backg).
 Then one line each, in chips, x from the left, y from the bottom:
   start,x,y                  My stands in chip x,y
   enemy,x,y,num,act0,act1    enemy, lift or item num (data chip 51: act0 = data number)
   shutter,x,y,len,type       0-3 close (chip 5/6) once My has passed up, right, down, left;
                              4 5 drawn closed, open when the boss is beaten;
                              0 2 4 run len chips right of x,y, 1 3 5 len chips down from x,y
   exit,x0,y0,x1,y1,type      My inside the box: 0 next area, 1 goal, 2 next area via storyd_3
*/
public class Game_StageInit {
	public static int fldw, fldh;
	public static int[] fld, fldhit;
	public static int[,] flden;
	public static int fldenc;
	public static bool[] fldenf;
	public static int[,] fldsh;
	public static int fldshc;
	public static bool[] fldshf;
	public static int[,] fldex;
	public static int fldexc;
	public static int stx, sty;
	public static int bbg, brain, lakeh;
	// 背景の山 13 x 4 (下の段から, 6 = なし, 他は +129 のチップ)
	public static int[] mtpaturn = new int[] {
		6,0,2,1,2,2,2,2,2,1,4,5,6,
		6,6,3,6,0,2,2,2,1,6,6,6,6,
		6,6,6,6,6,0,2,1,6,6,6,6,6,
		6,6,6,6,6,6,3,6,6,6,6,6,6
	};

	public static void StageLoad(int stage, int area) {
		int i, j, n;
		string[] d;
		CSVReader csvCB = new CSVReader();

		csvCB.CSVRead("Stages/stage" + (stage+1) + "_" + (area+1));
		d = csvCB.csvDatas[0];
		fldw = int.Parse(d[1]);
		fldh = int.Parse(d[2]);
		bbg = int.Parse(d[3]);
		brain = int.Parse(d[4]);
		lakeh = int.Parse(d[5]);
		fld = new int[fldw*fldh];
		fldhit = new int[fldw*fldh];
		for (i=0; i<fldh; i++) {
			d = csvCB.csvDatas[fldh - 1 - i + 1];
			for (j=0; j<fldw; j++) {
				fldhit[i*fldw + j] = int.Parse(d[j*3]);
				fld[i*fldw + j] = int.Parse(d[j*3 + 2])*32 + int.Parse(d[j*3 + 1]);
			}
		}
		n = csvCB.csvDatas.Count - fldh - 1;
		flden = new int[n,5];
		fldenf = new bool[n];
		fldsh = new int[n,4];
		fldshf = new bool[n];
		fldex = new int[n,5];
		fldenc = 0;
		fldshc = 0;
		fldexc = 0;
		for (i=fldh+1; i<csvCB.csvDatas.Count; i++) {
			d = csvCB.csvDatas[i];
			switch (d[0]) {
				case "start":
					stx = int.Parse(d[1]);
					sty = int.Parse(d[2]);
					break;
				case "enemy":
					for (j=0; j<5; j++) flden[fldenc,j] = int.Parse(d[j+1]);
					fldenc++;
					break;
				case "shutter":
					for (j=0; j<4; j++) fldsh[fldshc,j] = int.Parse(d[j+1]);
					fldshf[fldshc] = (fldsh[fldshc,3] >= 4);
					fldshc++;
					break;
				case "exit":
					for (j=0; j<5; j++) fldex[fldexc,j] = int.Parse(d[j+1]);
					fldexc++;
					break;
			}
		}
	}
}
