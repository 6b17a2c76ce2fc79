/*
 * Small serializable records holding three integers (wave) or four integers (wave4), each set by
 * position in its constructor.
 */
using System;

[Serializable]
public class wave {
	public int a;
	public int b;
	public int c;
	
	public wave(int first,int second, int third) {
		a = first;
		b = second;
		c = third;
	}
}

[Serializable]
public class wave4 {
	public int a;
	public int b;
	public int c;
	public int d;	
	
	public wave4(int first,int second, int third,int fourth) {
		a = first;
		b = second;
		c = third;
		d = fourth;
	}	
}
