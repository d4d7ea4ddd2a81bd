/*
 * Builds a flat strip mesh in Start and assigns it to the MeshFilter as its shared mesh. The strip
 * is one unit wide along x and runs along z. Vertices come in left/right pairs, one pair per row,
 * with u running along the strip. Each step of the second loop joins two neighbouring pairs into a
 * quad made of two triangles.
 */
using UnityEngine;

public class Create_MyLineMesh : MonoBehaviour {

	private Mesh mesh;
	//線の分割数
	public int SplitMesh = 1;
	void Start () {
		//元になるオブジェクトを作る
		mesh = new Mesh();
		//分割数に応じた長さの配列を作る
		Vector3[] vertices = new Vector3[SplitMesh*4];
		Vector2[] uv = new Vector2[SplitMesh*4];
		int[] triangles = new int[6*SplitMesh];
		//平面を分割数で分けて座標を指定。
		for(int i =0; i < SplitMesh*4; i+=2)
		{
			// Row i/2 sits at z = i/2, so with SplitMesh = 1 the first quad spans z = 0 to z = 1.
			vertices[i] = new Vector3(-0.5f,0,i/2);
			vertices[i+1] = new Vector3(0.5f,0,i/2);
			uv[i] = new Vector2((float)(i/2)/(float)SplitMesh, 0);
			uv[i+1] = new Vector2((float)(i/2)/(float)SplitMesh, 1);
		}
		//順番に四角を繋げて分割数分行う
		for (int i = 0, y = 0; i < SplitMesh*2*3; i += 6, y += 2)
		{
			// For y = 0 the quad uses vertices 0,2,1 and 2,3,1.
			triangles[i] = 0 + y;
			triangles[i+1] = 2 + y;
			triangles[i+2] = 1 + y;
	        triangles[i+3] = 2 + y;
			triangles[i+4] = 3 + y;
			triangles[i+5] = 1 + y;
		}
		//オブジェクト作成
		mesh.vertices = vertices;
		mesh.uv = uv;
		mesh.triangles = triangles;
		//メッシュフィルターにオブジェクトを設定
		GetComponent<MeshFilter>().sharedMesh = mesh;
		GetComponent<MeshFilter>().sharedMesh.name = "MyLineMesh";
	}

	void Update () {
	
	}
}
