/*
 * Streams a road network around the player car by keeping a window of road pieces on currentRoadID
 * between map point indices endPoint1 and endPoint2. It builds junction objects, with the pieces
 * attached to them, as the window reaches a road end, and destroys them once they fall beyond the
 * view distance. Start restores the saved road, point and heading from PlayerPrefs and places the
 * car. Each frame, Update moves each window end at most one step through updateEndPoint, and
 * checkCurrentRoad switches to a connected road once the car reaches a flagged junction. Road data
 * stays in map coordinates, while spawned objects sit in world space shifted by merkezlemeOffseti,
 * which checkCenterDistance grows. Traffic spawns on a self-rescheduling timer at the open ends of
 * the window.
 */
using UnityEngine;

public class mapManager : MonoBehaviour
{
    private RoadGenerator yolyap;
    private Harita oyunHaritasi;
    private DynamicTerrainGenerator dynamicTerrainMan;
    /// <summary>
    /// Assigned in initPosition from the object named car, which must run before any other use.
    /// </summary>
    private Transform car;
    /// <summary>
    /// generateNewCar picks one prefab uniformly at random, so the array must hold at least one
    /// entry when traffic is on.
    /// </summary>
    public Transform[] carPrefabs;
    /// <summary>
    /// endPoint1 and endPoint2 index the current road's pos array and are not ordered, so either
    /// may be the larger. closeToInterEnd1 and closeToInterEnd2 hold the node id of a junction that
    /// end sits on, or -1 for none. yakinMesafeKaresi is the squared view distance, starting at 250
    /// * 250 to match view level 0.
    /// </summary>
    private int closeToInterEnd1, closeToInterEnd2, currentRoadID,
        endPoint1, endPoint2, yakinMesafeKaresi = 250 * 250;

	// ****************************************************

	// Start is called before the first frame update
	void Start()
    {
    	yolyap = GameObject.Find("YonetimMerkezi").GetComponent<RoadGenerator>();
        oyunHaritasi = GameObject.Find("YonetimMerkezi").GetComponent<Harita>();
        dynamicTerrainMan = GameObject.Find("YonetimMerkezi").GetComponent<DynamicTerrainGenerator>();

		// PlayerPrefs returns 0 for a missing key, so an unset view level behaves as level 0.
		int gorusAlanSeviyesi = kytOku(75);
		setGorusAlaniParameters(gorusAlanSeviyesi);
		dynamicTerrainMan.setSubmeshSize(gorusAlanSeviyesi);

		trafikYogunlugu = kytOku(76);
		// A stored density of 0, which includes a missing key, falls back to the default of 2.
		if (trafikYogunlugu == 0) {
			trafikYogunlugu = 2;
        }

		closeToInterEnd1 = -1;
		closeToInterEnd2 = -1;
		currentRoadID = oku(1);
		int parcaNo = oku(2);
		int kamyonAngle = oku(3);
		// updateRoads saves only centre points of 2 or more, so a point of 0 means nothing was
		// saved and the fixed start (road 18, point 24, heading 0) is used.
		if (parcaNo == 0)
		{
			currentRoadID = 18;
			parcaNo = 24;
			kamyonAngle = 0;
		}


		initPosition(parcaNo, kamyonAngle);
		dynamicTerrainMan.initDynamicTerrainGenerator();


		// Height on layer 12 is sampled at four diagonal corners 15 units out. merkezlemeOffseti
		// is still zero here, so world and map coordinates coincide.
		float sol1 = yukseklik(new Vector2(car.position.x - 15, car.position.z - 15), 12);
		float sol2 = yukseklik(new Vector2(car.position.x + 15, car.position.z + 15), 12);
		float sol = Mathf.Max(sol1,sol2);

		float sag1 = yukseklik(new Vector2(car.position.x - 15, car.position.z + 15), 12);
		float sag2 = yukseklik(new Vector2(car.position.x + 15, car.position.z - 15), 12);
		float sag = Mathf.Max(sag1, sag2);


		initEndPoints(parcaNo);

		// The final height is the larger of the corner maximum and the layer 8 centre height, each
		// plus 0.5. For example, corners topping out at 4.2 and a centre at 4.0 give max(4.7, 4.5)
		// = 4.7.
		float enYukseklik = Mathf.Max(sol,sag) + 0.5f;
		float karaYuksekligi = yukseklik(new Vector2(car.position.x, car.position.z), 8) + 0.5f;
		car.position = new Vector3(car.position.x, Mathf.Max(enYukseklik, karaYuksekligi), car.position.z);

		GameObject.Find("AracOrganize").GetComponent<MenuYonet>().KapanisGibiAc();
		if (arabaUret) {
			trafficController();
		}
		// Recentering first runs half a second after Start and then every 10 seconds. Traffic,
		// when enabled, keeps itself going through Invoke.
		InvokeRepeating("checkCenterDistance", 0.5f, 10f);
	}

	// ****************************************************

	private int trafikYogunlugu = 2;

	/// <summary>
	/// Read again at every trafficController run, which sets both the car cap and the next delay.
	/// Cars already spawned are kept.
	/// </summary>
	public void trafikYogunluguAyarla(int yogunluk) {
		trafikYogunlugu = yogunluk;
    }

	// ****************************************************

	private int sehirDegistir = 48;

	// ****************************************************

	private int kavsagaBagliParcaSayisi = 3;

	/// <summary>
	/// Applies a new view level at runtime. Every junction and every tagged road piece is
	/// destroyed, and pieces parented to junctions go with them. All side-object slots and both
	/// junction flags are then reset.
	/// </summary>
	public void gorusAlaniAyarla(int gorusAlanSeviyesi) {
		setGorusAlaniParameters(gorusAlanSeviyesi);
        dynamicTerrainMan.ilkTerrainParcasi();

		GameObject[] kavsaklar = GameObject.FindGameObjectsWithTag("Kavsak");
		foreach (GameObject kavsak in kavsaklar) {
			Destroy(kavsak);
		}
		GameObject[] roads = GameObject.FindGameObjectsWithTag("Roads");
		foreach (GameObject road in roads) {
			Destroy(road);
		}

		clearAllSideObjects();
		setCloseToInterVal(-1, 1);
		setCloseToInterVal(-1, 2);

		// The rebuild waits in Update until these are gone, because Destroy only takes effect at
		// the end of the frame, and GameObject.Find would still return the pieces being removed.
		resetFlag = true;
	}

	// ****************************************************

	public void setGorusAlaniParameters(int gorusAlanSeviyesi) {
		int mesafe;
		// Any level other than 0 or 1, including a negative one, takes the widest setting.
		if (gorusAlanSeviyesi == 0) {
			mesafe = 250;
			kavsagaBagliParcaSayisi = 3;
		}
		else if (gorusAlanSeviyesi == 1) {
			mesafe = 450;
			kavsagaBagliParcaSayisi = 4;
		}
		else {
			mesafe = 650;
			kavsagaBagliParcaSayisi = 5;
		}
		// The distance sets the camera far plane. Squared, it becomes the threshold updateEndPoint
		// compares against sqrMagnitude: for level 1 that is 450 * 450 = 202500.
		Camera.main.farClipPlane = mesafe;
		yakinMesafeKaresi = mesafe * mesafe;
		dynamicTerrainMan.setSubmeshSize(gorusAlanSeviyesi);
	}

	// ****************************************************

	private float yukseklik(Vector2 n, int layerNo)
    {
		// Casts straight down from height 5000 over map point n, moved into world space by adding
		// the offset. Only the given layer within 10000 units can be hit, so surfaces down to
		// -5000 are found. With no hit the result is 0.
		int mask = 1 << layerNo;
		RaycastHit hit;
		Ray ray = new Ray(new Vector3(n.x, 5000f, n.y) + getOffset(), Vector3.down);
		float yukseklik;
		if (Physics.Raycast(ray, out hit, 10000f, mask))
		{
			yukseklik = hit.point.y;
		}
		else
		{
			yukseklik = 0;
		}
		return yukseklik;
	}

	// ****************************************************

	private void changeCity() {
		if (Input.GetKeyDown("g") || Input.GetKeyDown("t"))
		{
            oyunHaritasi.road1ID = -1;
			oyunHaritasi.road2ID = -1;
			oyunHaritasi.road3ID = -1;
			oyunHaritasi.road4ID = -1;
			oyunHaritasi.road5ID = -1;
			oyunHaritasi.road6ID = -1;
			GameObject[] roads = GameObject.FindGameObjectsWithTag("Roads");
			foreach (GameObject road in roads)
			{
				Destroy(road);
			}
			GameObject[] kavsaklar = GameObject.FindGameObjectsWithTag("Kavsak");
			foreach (GameObject kavsak in kavsaklar)
			{
				Destroy(kavsak);
			}

			if (Input.GetKeyDown("g")) {
				sehirDegistir++;
			}
			else {
				sehirDegistir--;
			}
			Debug.Log("" + sehirDegistir);
			


			closeToInterEnd1 = -1;
			closeToInterEnd2 = -1;
			currentRoadID = oyunHaritasi.nodeList[sehirDegistir].connections[0, 1];
			int targetRoadSegment;
			int parcaSayisi = oyunHaritasi.roadList[currentRoadID].pos.Length;
			if ((oyunHaritasi.roadList[currentRoadID].pos[0] - oyunHaritasi.nodeList[sehirDegistir].pos).magnitude > (oyunHaritasi.roadList[currentRoadID].pos[parcaSayisi - 1] - oyunHaritasi.nodeList[sehirDegistir].pos).magnitude) {
				targetRoadSegment = parcaSayisi - 3;
			}
			else {
				targetRoadSegment = 2;
			}
			car.parent.position = new Vector3(oyunHaritasi.roadList[currentRoadID].pos[targetRoadSegment].x, 20f, oyunHaritasi.roadList[currentRoadID].pos[targetRoadSegment].y) + merkezlemeOffseti;
            dynamicTerrainMan.reinitTerrain(new Vector2(car.parent.position.x - merkezlemeOffseti.x, car.parent.position.z - merkezlemeOffseti.z));
			initEndPoints(targetRoadSegment);
			car.parent.position = new Vector3(car.position.x, yukseklik(new Vector2(car.position.x - merkezlemeOffseti.x, car.position.z - merkezlemeOffseti.z), 12) + 10, car.position.z);
		}
    }

	// ****************************************************

	private void initEndPoints(int currentRoadSegment) {
		// For a point within k + 1 of an end, builds that end's junction, which brings its k
		// attached pieces, and spans the window from the road end to k points in. Other points get
		// the three pieces around them. Example with k = 3 and a 40-point road: point 4 gives
		// endpoints 0 and 3, the endNode1 junction and closeToInterEnd1 set; point 24 gives 23 and
		// 25.
		oyunHaritasi.loadSideObjects(currentRoadID);
		if (currentRoadSegment <= kavsagaBagliParcaSayisi + 1)
		{
			addIntersection(oyunHaritasi.roadList[currentRoadID].endNode1);
			endPoint1 = 0;
			setCloseToInterVal(oyunHaritasi.roadList[currentRoadID].endNode1, 1);
			endPoint2 = kavsagaBagliParcaSayisi;
			// On a short road the window from one junction already reaches the other end's
			// attached pieces. With k = 3 and 7 points, 3 >= 7 - 1 - 3 holds, so both junctions
			// are built.
			if (endPoint2 >= oyunHaritasi.roadList[currentRoadID].pos.Length - 1 - kavsagaBagliParcaSayisi) {
				addIntersection(oyunHaritasi.roadList[currentRoadID].endNode2);
			}
		}
		else if (currentRoadSegment >= oyunHaritasi.roadList[currentRoadID].pos.Length - kavsagaBagliParcaSayisi - 2)
		{
			addIntersection(oyunHaritasi.roadList[currentRoadID].endNode2);
			// Here endPoint1 is the larger index, so the sign term in updateEndPoint points it
			// toward higher indices, out toward this road end.
			endPoint1 = oyunHaritasi.roadList[currentRoadID].pos.Length - 1;
			setCloseToInterVal(oyunHaritasi.roadList[currentRoadID].endNode2, 1);
			endPoint2 = endPoint1 - kavsagaBagliParcaSayisi;
			if (endPoint2 <= kavsagaBagliParcaSayisi) {
				addIntersection(oyunHaritasi.roadList[currentRoadID].endNode1);
			}
		}
		else
		{
			// The point lies more than k + 1 from each end, so pieces point - 1 to point + 1 all
			// fall in the free range and none belongs to a junction.
			endPoint1 = currentRoadSegment - 1;
			endPoint2 = currentRoadSegment + 1;
			addRoadSegment(currentRoadID, currentRoadSegment - 1);
			addRoadSegment(currentRoadID, currentRoadSegment);
			addRoadSegment(currentRoadID, currentRoadSegment + 1);
		}

	}

	// ****************************************************

	private Vector3 merkezlemeOffseti = new Vector3(0f, 0f, 0f);

    /// <summary>
    /// World position equals map position plus this offset. Only checkCenterDistance changes it, in
    /// steps that are multiples of 12 on x and 16 on z.
    /// </summary>
    public Vector3 getOffset() {
		return merkezlemeOffseti;
    }

	// ****************************************************

	private void initPosition(int currentRoadSegment, int kamyonAngle)
	{
		car = GameObject.Find("car").transform;
		Vector2 a, b, c;
        // The control points are the midpoints to both neighbours with the point itself between
        // them. At point 1 the curve starts from the road's first point instead of a midpoint.
        if (currentRoadSegment == 1)
        {
			a = oyunHaritasi.roadList[currentRoadID].pos[0];
			b = oyunHaritasi.roadList[currentRoadID].pos[1];
			c = (oyunHaritasi.roadList[currentRoadID].pos[1] + oyunHaritasi.roadList[currentRoadID].pos[2]) / 2f;
		}
        else if (currentRoadSegment == oyunHaritasi.roadList[currentRoadID].pos.Length - 1)
        {
			a = (oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment - 1] + oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment]) / 2f;
			b = oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment];
			c = oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment + 1];
		}
        else
        {
			a = (oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment - 1] + oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment]) / 2f;
			b = oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment];
			c = (oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment] + oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment + 1]) / 2f;
		}

		// At t = 0.5 the curve gives 0.25a + 0.5b + 0.25c. The tangent is approximated by the
		// difference between t = 0.53 and t = 0.47.
		Vector2 yolNoktasi = Bezier(0.5f, a, b, c);
		Vector2 ileriYonu = Bezier(0.53f, a, b, c) - Bezier(0.47f, a, b, c);
		// Rotating the x axis counterclockwise by 90 - angle degrees gives (sin angle, cos angle),
		// the x-z forward vector for that yaw; a saved yaw of 90 gives (1, 0), facing +x. The sign
		// of its dot product with the tangent decides which way along the road the car faces.
		Vector2 kamyonYonu = rotateVector(Vector2.right, 90f - kamyonAngle);
		float dot = Vector2.Dot(ileriYonu, kamyonYonu);
		
		// Height is left at 0 here and corrected in Start once the terrain is built.
		car.position = new Vector3(yolNoktasi.x, 0f, yolNoktasi.y);
		if (dot > 0f) {
			car.LookAt(new Vector3(car.position.x + ileriYonu.x, car.position.y, car.position.z + ileriYonu.y));
		}
		else {
			car.LookAt(new Vector3(car.position.x - ileriYonu.x, car.position.y, car.position.z - ileriYonu.y));
		}
		// After facing along the road, the car moves 9 units to its own right of the curve point.
		car.position += 9f * car.right;
	}

	// ****************************************************

	private Vector2 rotateVector(Vector2 v, float angle) {
		// Counterclockwise rotation of v by angle degrees in the x-y plane.
		return new Vector2(v.x * cos(angle) - v.y * sin(angle), v.x * sin(angle) + v.y * cos(angle));
    }

	// ****************************************************

	private float sin(float a) {
		return Mathf.Sin(a * Mathf.Deg2Rad);
    }

	// ****************************************************

    private float cos(float a)
    {
        return Mathf.Cos(a * Mathf.Deg2Rad);
	}

	// ****************************************************

	private Vector2 Bezier(float t, Vector2 a, Vector2 b, Vector2 c) {
		// De Casteljau evaluation: interpolating both legs and then between the results gives
		// (1-t)^2 a + 2t(1-t) b + t^2 c.
		Vector2 ab = Vector2.Lerp(a, b, t);
		Vector2 bc = Vector2.Lerp(b, c, t);
		return Vector2.Lerp(ab, bc, t);
	}

	// ****************************************************

	private bool resetFlag;

	// ****************************************************

	// Update is called once per frame
	void Update()
    {
        // While a rebuild is pending, road updates and junction checks stop until no object tagged
        // Roads or Kavsak remains.
        if (resetFlag) {
			if (GameObject.FindGameObjectsWithTag("Roads").Length > 0 || GameObject.FindGameObjectsWithTag("Kavsak").Length > 0) {
				return;
			}
			resetRoads();
        }
        // Window ends move first, so checkCurrentRoad reads the flags updateEndPoint set this
        // frame.
        updateRoads();

		checkCurrentRoad(closeToInterEnd1);
		checkCurrentRoad(closeToInterEnd2);
    }

	// ****************************************************

	private void resetRoads() {
		resetFlag = false;
		// Mathf.RoundToInt sends halves to the even integer. Endpoints 0 and 3 give 1.5 and point
		// 2; endpoints 0 and 5 give 2.5 and also point 2.
		int pNo = Mathf.RoundToInt((endPoint1 + endPoint2) / 2f);
		initEndPoints(pNo);
	}

	// ****************************************************

	private void checkCenterDistance()
	{
		Vector2 n = new Vector2(car.position.x, car.position.z);
		// Only the horizontal distance from the world origin is tested, against a radius of 700.
		if (n.sqrMagnitude > 700 * 700) {
			// The shift is the car position rounded to multiples of 12 on x and 16 on z, then
			// negated. Example: x 730, z -50 is past 700, since 535400 > 490000. 730 / 12 rounds
			// to 61 and -50 / 16 rounds to -3, giving a shift of (-732, 0, 48).
			float xOffset = -Mathf.Round(n.x / 12f) * 12;
			float zOffset = -Mathf.Round(n.y / 16f) * 16;
			Vector3 m = new Vector3(xOffset, 0, zOffset);
			// The offset collects every shift, so world minus offset keeps giving the same map
			// coordinates, which updateEndPoint, checkCurrentRoad and yukseklik rely on.
			merkezlemeOffseti += m;
			GameObject[] carList = GameObject.FindGameObjectsWithTag("Cars");
			foreach (GameObject carObj in carList) {
				// The carIntelligence target waypoint moves by the same amount, so a traffic car
				// keeps heading for the same spot.
				carObj.transform.position += m;
				carIntelligence carInt = carObj.GetComponent<carIntelligence>();
				if (carInt != null) {
					carInt.targetWaypoint += m;
                }
			}
			GameObject[] roadList = GameObject.FindGameObjectsWithTag("Roads");
			// Pieces parented to a junction are untagged and move with their junction's transform,
			// so only tagged roads and junctions are moved here.
			foreach (GameObject croad in roadList) {
				croad.transform.position += m;
			}
			GameObject[] kavsaklar = GameObject.FindGameObjectsWithTag("Kavsak");
			foreach (GameObject kavsak in kavsaklar) {
				kavsak.transform.position += m;
			}

			Camera.main.GetComponent<KameraKontrol>().v3 += m;
		}
	}

	// ****************************************************

	private void checkCurrentRoad(int closeToInter) {
		// Acts only when a window end has flagged a junction and the car is within 30 map units of
		// that node.
		if (closeToInter != -1) {
			Vector2 n = new Vector2(car.position.x, car.position.z) - new Vector2(merkezlemeOffseti.x, merkezlemeOffseti.z);
			if ((n - oyunHaritasi.nodeList[closeToInter].pos).magnitude < 30f) {
				// Each road at the node is scored by the car's distance to that road's first point
				// away from the node, pos[1] or pos[Length-2]. The nearest wins only if under 1000
				// units; otherwise, or if the current road is nearest, nothing changes.
				float closestDist = 1000f;
				int nextRoadID = currentRoadID;
				float dist;
				int rID;
				for (int i = 0; i < oyunHaritasi.nodeList[closeToInter].connections.GetLength(0);i++) {
					rID = oyunHaritasi.nodeList[closeToInter].connections[i,1];
					if (oyunHaritasi.roadList[rID].endNode1 == closeToInter){
						dist = (oyunHaritasi.roadList[rID].pos[1] - n).magnitude;
					}
					else{
						dist = (oyunHaritasi.roadList[rID].pos[oyunHaritasi.roadList[rID].pos.Length - 2] - n).magnitude;
					}
					
					if (dist < closestDist){
						closestDist = dist;
						nextRoadID = rID;
					}
				}
				// On a switch, every tagged piece of the old road goes and the junction at its far
				// end is removed. The junction at this node stays, since its pieces are its
				// untagged children.
				if (nextRoadID != currentRoadID) {
					GameObject[] roads = GameObject.FindGameObjectsWithTag("Roads");
					if (roads != null) {
						for (int i = 0; i < roads.Length;i++) {
							Destroy(roads[i]);
						}
					}
					GameObject kavsak;
					int kavsakBitis;
					if (closeToInter == oyunHaritasi.roadList[currentRoadID].endNode1) {
						kavsakBitis = oyunHaritasi.roadList[currentRoadID].endNode2;
					}
					else {
						kavsakBitis = oyunHaritasi.roadList[currentRoadID].endNode1;
					}
					kavsak = GameObject.Find("Kavsak" + kavsakBitis);
					// Removal, including freeing the far junction's side-object slots, is skipped
					// when no object with that junction's name is found.
					if (kavsak != null) {
						deleteIntersection(kavsakBitis);
						clearSideObjects(kavsakBitis);
					}
					currentRoadID = nextRoadID;
					// The new window starts at the shared node: points 0 to k when the node is
					// endNode1, otherwise the last point and k inward. The node's junction already
					// holds those pieces; on a short road the far junction is built at once.
					if (oyunHaritasi.roadList[currentRoadID].endNode1 == closeToInter) {
						endPoint1 = 0;
						endPoint2 = kavsagaBagliParcaSayisi;
						if (endPoint2 >= oyunHaritasi.roadList[currentRoadID].pos.Length - 1 - kavsagaBagliParcaSayisi) {
							addIntersection(oyunHaritasi.roadList[currentRoadID].endNode2);
						}
					}
					else {
						endPoint1 = oyunHaritasi.roadList[currentRoadID].pos.Length - 1;
						endPoint2 = endPoint1 - kavsagaBagliParcaSayisi;
						if (endPoint2 <= kavsagaBagliParcaSayisi) {
							addIntersection(oyunHaritasi.roadList[currentRoadID].endNode1);
						}
					}
				}
			}
		}
    }

	// ****************************************************

	private void updateRoads() {
		// Each end moves at most one point per frame. The call for endPoint2 already sees the
		// moved endPoint1, because updateEndPoint takes its direction from the current pair.
		int prevEnd1 = endPoint1;
		int prevEnd2 = endPoint2;
		endPoint1 = updateEndPoint(endPoint1, 1);
		endPoint2 = updateEndPoint(endPoint2, 2);
		int centerPt = Mathf.RoundToInt((endPoint1 + endPoint2) / 2f);
		if (prevEnd1 != endPoint1 || prevEnd2 != endPoint2) {
			// Saving needs a changed window and a centre from 2 to Length-3, so a saved point is
			// never 0. The yaw is truncated to an int.
			if (centerPt > 1 && centerPt < oyunHaritasi.roadList[currentRoadID].pos.Length - 2)
			{
				kaydet(1,currentRoadID);
				kaydet(2, centerPt);
				kaydet(3, (int)car.eulerAngles.y);
			}
		}
	}

	// ****************************************************

	private void addIntersection(int nodeID) {
		//  INTERSECTION EKLE #################################
		yolyap.kavsakEkle("" + nodeID, oyunHaritasi.nodeList[nodeID].pos, oyunHaritasi.nodeList[nodeID].type, oyunHaritasi.nodeList[nodeID].angle);
		GameObject.Find("AracOrganize").GetComponent<MenuYonet>().kavsakOlusturuldu(nodeID);
		// The junction is looked up by Kavsak plus the node id and tagged Kavsak, so the tag
		// sweeps in gorusAlaniAyarla, checkCenterDistance and Update's rebuild wait all see it.
		GameObject kavsak = GameObject.Find("Kavsak" + nodeID);
		kavsak.tag = "Kavsak";

		GameObject curRoad;
		//  IS ROAD ALREADY MADE?    ##############################
		for (int j = 0; j < oyunHaritasi.nodeList[nodeID].connections.GetLength(0);j++)
		{
			// Column 1 of connections holds a road meeting the node. Side objects are loaded here
			// for every other road; initEndPoints loads the current road's.
			int refID = oyunHaritasi.nodeList[nodeID].connections[j, 1];

			if (refID != currentRoadID){
				oyunHaritasi.loadSideObjects(refID);
            }

			// Builds the k pieces nearest the node: points 1 to k when the road starts here,
			// otherwise Length-2 down to Length-1-k (38, 37, 36 for k = 3 and 40 points). Names
			// are Yol plus roadID * 1000 + point, so road 18 point 24 is Yol18024, and point
			// numbers must stay below 1000 to remain unique.
			if (oyunHaritasi.roadList[refID].endNode1 == nodeID)
			{
				for (int i = 1; i < kavsagaBagliParcaSayisi + 1; i++) {
					
					curRoad = GameObject.Find("Yol" + (refID * 1000 + i));
					if (curRoad == null) {
						addRoadSegment(refID,i);
						curRoad = GameObject.Find("Yol" + (refID * 1000 + i));
						// New pieces are untagged and parented to the junction, so tag sweeps skip
						// them and destroying the junction removes them. A piece that already
						// exists is left as it is.
						curRoad.tag = "Untagged";
						curRoad.transform.parent = kavsak.transform;
					}
				}
			}
			else {
				for (int i = 1; i < kavsagaBagliParcaSayisi + 1; i++)
				{
					int parcaNo = oyunHaritasi.roadList[refID].pos.Length - i - 1;
					curRoad = GameObject.Find("Yol" + (refID * 1000 + parcaNo));
					if (curRoad == null) { 
						addRoadSegment(refID, parcaNo);
						curRoad = GameObject.Find("Yol" + (refID * 1000 + parcaNo));
						curRoad.tag = "Untagged";
						curRoad.transform.parent = kavsak.transform;
					}
				}
			}
		}
	}

	// ****************************************************

	private void deleteIntersection(int nodeID) {
		// Destroying the junction object also takes every piece parented to it.
		GameObject kavsak = GameObject.Find("Kavsak" + nodeID);
		Destroy(kavsak);
	}

	// ****************************************************

	private void log(string str) {
		Debug.Log(str);
	}

	// ****************************************************

	private void setCloseToInterVal(int val,int pNo) {
		// Any pNo other than 1 selects end 2, here and in getCloseToInterVal.
		if (pNo == 1) {
			closeToInterEnd1 = val;
		}
		else {
			closeToInterEnd2 = val;
		}
	}

	// ****************************************************

	private int getCloseToInterVal(int pNo) {
		if (pNo == 1){
			return closeToInterEnd1;
		}
		else{
			return closeToInterEnd2;
		}
    }

	// ****************************************************

	private int updateEndPoint(int endPoint,int pNo) {
		// Works in map coordinates by removing the offset from the car position.
		Vector2 n = new Vector2(car.position.x,car.position.z) - new Vector2(merkezlemeOffseti.x, merkezlemeOffseti.z);
		int parcaSayisi = oyunHaritasi.roadList[currentRoadID].pos.Length;
		float dist = (oyunHaritasi.roadList[currentRoadID].pos[endPoint] - n).sqrMagnitude;
		// pol is +1 or -1, pointing from the window centre out through this end, so it works
		// whichever end holds the larger index. With endpoints 23 and 25 it is -1 for 23 and +1
		// for 25.
		int pol = System.Math.Sign(endPoint - (endPoint1 + endPoint2) / 2f);
		// The flag for this end is cleared on every call and set again below only while the end
		// sits on a road end within view distance.
		setCloseToInterVal(-1, pNo);
		// Within view distance the end grows one point outward. With k = 3 and 40 points, free
		// pieces cover points 4 to 35. Reaching point 3 builds the endNode1 junction with pieces 1
		// to 3, and reaching 36 builds endNode2 with 38 to 36. Beyond those, the end moves over
		// junction pieces without building anything.
		if (dist < yakinMesafeKaresi){
			if (endPoint + pol == kavsagaBagliParcaSayisi){
				addIntersection(oyunHaritasi.roadList[currentRoadID].endNode1);
				endPoint += pol;
			}
			else if(endPoint + pol == parcaSayisi - kavsagaBagliParcaSayisi - 1){
				addIntersection(oyunHaritasi.roadList[currentRoadID].endNode2);
				endPoint += pol;
			}
			else if (endPoint + pol > kavsagaBagliParcaSayisi && endPoint + pol < parcaSayisi - kavsagaBagliParcaSayisi-1){
				addRoadSegment(currentRoadID, endPoint + pol);
				endPoint += pol;
			}
			else if (endPoint > 0 && endPoint < parcaSayisi - 1){
				endPoint += pol;
			}
			else if (endPoint == 0){
				setCloseToInterVal(oyunHaritasi.roadList[currentRoadID].endNode1, pNo);
			}
			else{
				setCloseToInterVal(oyunHaritasi.roadList[currentRoadID].endNode2, pNo);
			}
		}
		else if ((oyunHaritasi.roadList[currentRoadID].pos[endPoint - pol] - n).sqrMagnitude > yakinMesafeKaresi){
			// Moving inward from point k to k + 1 drops the whole endNode1 junction with its
			// pieces and frees its side-object slots. The mirrored case, from Length-k-1 to
			// Length-k-2, drops endNode2.
			if(endPoint - pol == kavsagaBagliParcaSayisi + 1 && pol == -1){
				if (getCloseToInterVal(pNo) != oyunHaritasi.roadList[currentRoadID].endNode1) {
					deleteIntersection(oyunHaritasi.roadList[currentRoadID].endNode1);
					clearSideObjects(oyunHaritasi.roadList[currentRoadID].endNode1);
					endPoint -= pol;
				}
			}
			else if(endPoint - pol == parcaSayisi - kavsagaBagliParcaSayisi - 2 && pol == 1){
				if (getCloseToInterVal(pNo) != oyunHaritasi.roadList[currentRoadID].endNode2) {
					deleteIntersection(oyunHaritasi.roadList[currentRoadID].endNode2);
					clearSideObjects(oyunHaritasi.roadList[currentRoadID].endNode2);
					endPoint -= pol;
				}
			}
			else if (endPoint - pol > kavsagaBagliParcaSayisi + 1 && endPoint - pol < parcaSayisi - kavsagaBagliParcaSayisi - 2){
				deleteRoadSegment(currentRoadID, endPoint);
				endPoint -= pol;
			}
			else
			{
				// Over junction pieces the end just moves inward; those pieces go later with their
				// junction.
				setCloseToInterVal(-1, pNo);
				endPoint -= pol;
			}
		}
		return endPoint;
	}

    // ****************************************************

    private void clearSideObjects(int nodeID)
    {
		int connectionID;
        // Frees each of the six slots holding a road that meets the node, except the current road.
        // Pieces built afterward for those roads get no side objects until a slot holds their id
        // again.
        for (int i = 0; i < oyunHaritasi.nodeList[nodeID].connections.GetLength(0);i++){
			connectionID = oyunHaritasi.nodeList[nodeID].connections[i,1];
			if (connectionID != currentRoadID)
			{
				if (oyunHaritasi.road1ID == connectionID)
				{
					oyunHaritasi.road1ID = -1;
				}
				if (oyunHaritasi.road2ID == connectionID)
				{
					oyunHaritasi.road2ID = -1;
				}
				if (oyunHaritasi.road3ID == connectionID)
				{
					oyunHaritasi.road3ID = -1;
				}
				if (oyunHaritasi.road4ID == connectionID)
				{
					oyunHaritasi.road4ID = -1;
				}
				if (oyunHaritasi.road5ID == connectionID)
				{
					oyunHaritasi.road5ID = -1;
				}
				if (oyunHaritasi.road6ID == connectionID)
				{
					oyunHaritasi.road6ID = -1;
				}
            }
        }
	}

	// ****************************************************

	private void clearAllSideObjects() {
        // Resets all six slots, including the one for the current road.
        oyunHaritasi.road1ID = -1;
		oyunHaritasi.road2ID = -1;
		oyunHaritasi.road3ID = -1;
		oyunHaritasi.road4ID = -1;
		oyunHaritasi.road5ID = -1;
		oyunHaritasi.road6ID = -1;
	}

	// ****************************************************

	private void deleteRoadSegment(int roadID, int merkezID) {
		// Uses the same Yol name encoding as addIntersection and addRoadSegment.
		GameObject road = GameObject.Find("Yol" + (roadID * 1000 + merkezID));
		Destroy(road);
	}

	// ****************************************************

	private void addRoadSegment(int roadID, int merkezID){
		// When roadID sits in one of the six side-object slots, that slot's objects for this point
		// are added, and the first matching slot wins. Their side result becomes dogru; with no
		// matching slot it stays 1.
		int dogru = 1;
		Transform yeniYolParcasi = yolyap.yolParcasiIlklendir(roadID * 1000 + merkezID);
		int solTerafSayisi = 1;

		//  YENI YOL ANA KATEGORISINDEN BIRINE ESITSE OBJELERI EKLEME ASAMASINA GEC
		if (roadID == oyunHaritasi.road1ID)
		{
			solTerafSayisi = addObjectsFromList(oyunHaritasi.road1ObjectList,roadID,merkezID,yeniYolParcasi);
		}
		else if (roadID == oyunHaritasi.road2ID)
		{
			solTerafSayisi = addObjectsFromList(oyunHaritasi.road2ObjectList, roadID, merkezID,yeniYolParcasi);
		}
		else if (roadID == oyunHaritasi.road3ID)
		{
			solTerafSayisi = addObjectsFromList(oyunHaritasi.road3ObjectList, roadID, merkezID,yeniYolParcasi);
		}
		else if (roadID == oyunHaritasi.road4ID)
		{
			solTerafSayisi = addObjectsFromList(oyunHaritasi.road4ObjectList, roadID, merkezID,yeniYolParcasi);
		}
		else if (roadID == oyunHaritasi.road5ID)
		{
			solTerafSayisi = addObjectsFromList(oyunHaritasi.road5ObjectList, roadID, merkezID,yeniYolParcasi);
		}
		else if (roadID == oyunHaritasi.road6ID)
		{
			solTerafSayisi = addObjectsFromList(oyunHaritasi.road6ObjectList, roadID, merkezID,yeniYolParcasi);
		}


		// dogru ends equal to solTerafSayisi, which addObjectsFromList keeps between 1 and 5.
		if (solTerafSayisi == 2) {
			dogru = 2;
		}
		else if (solTerafSayisi == 3) {
			dogru = 3;
		}
		else if (solTerafSayisi == 4)
		{
			dogru = 4;
		}
		else if (solTerafSayisi == 5)
		{
			dogru = 5;
		}

		/**
		 *** D -  Direk bilgisi, kendinden onceki veya sonraki ayni yol olup olmadigi,
		 ***      0 baslangic-bitis kavsagi, 1 direkt onceki nokta, 2 arada bir nokta, 3 direkt sonraki nokta, 4 direkt baslangıc veya direkt son 
		 *** P1 - ilk cubuk noktasi / ilk bezier kontrol noktasi
		 *** P2 - ikinci bezier kontrol noktasi
		 *** P3 - son bezier kontrol noktasi/ son cubuk noktasi 
		 ***(P0 - ilk bezier kontrol noktasi -- tahmini--)
		 *** Hepsi dunyadaki koordinatlari (X-Z)
		 *** PC - path coordinates - kavsagin gittigi yol bilgisi varsa -- tahmini --
		 */

		Vector2 PC = Vector2.zero;
		int D = -1;
		// A three-point road is a single piece built from all its points. Otherwise points 1 and
		// Length-2 receive the position of the node at their end as PC, and inner pieces keep PC
		// at zero.
		int pointCount = oyunHaritasi.roadList[roadID].pos.Length;
		if (pointCount == 3) {
			D = 4;
			yolyap.yolParcasiOlustur(roadID * 1000 + merkezID, dogru, D, oyunHaritasi.roadList[roadID].pos[0], oyunHaritasi.roadList[roadID].pos[1], oyunHaritasi.roadList[roadID].pos[2],PC);
		}
		else{
			if (merkezID == 1) {
				D = 1;
				PC = oyunHaritasi.nodeList[oyunHaritasi.roadList[roadID].endNode1].pos;
			}
			else if (merkezID == pointCount - 2) {
				D = 3;
				PC = oyunHaritasi.nodeList[oyunHaritasi.roadList[roadID].endNode2].pos;
			}
			else {
				D = 2;
			}

			// The piece spans the previous to the next map point, so merkezID must lie from 1 to
			// Length-2.
			yolyap.yolParcasiOlustur(roadID * 1000 + merkezID, dogru, D, oyunHaritasi.roadList[roadID].pos[merkezID - 1], oyunHaritasi.roadList[roadID].pos[merkezID], oyunHaritasi.roadList[roadID].pos[merkezID + 1],PC);
		}

		// Road points are passed in map coordinates; the piece is then moved into world space by
		// the current offset.
		yeniYolParcasi.position += merkezlemeOffseti;
	}

	// ****************************************************

	private int addObjectsFromList(Harita.sideObjectList[] curList, int roadID, int merkezID, Transform yeniYolParcasi) {
		int solTerafSayisi = 1;
		int objNum = 0;
		// Entry merkezID - 1 belongs to piece merkezID, so piece 1 reads entry 0. objID, angle,
		// pos and extraInfo are parallel arrays; a null objID leaves the result at 1.
		if (curList[merkezID - 1].objID != null)
		{
			for (int i = 0; i < curList[merkezID - 1].objID.Length; i++)
			{
                objNum = curList[merkezID - 1].objID[i];

				yolyap.objeEkle(yeniYolParcasi, objNum, curList[merkezID - 1].angle[i], curList[merkezID - 1].pos[i],curList[merkezID-1].extraInfo[i]);

				
				// For objects 21 to 30 or 69, the result is 3 if the object lies left of the
				// direction from the previous point to this one, else 2; for 71 to 90 it is 5 or
				// 4. A later matching object overwrites an earlier one, and other numbers leave
				// the value unchanged.
				if (objNum > 20 && objNum < 31 || objNum == 69) {
					if (isLeft(oyunHaritasi.roadList[roadID].pos[merkezID - 1], oyunHaritasi.roadList[roadID].pos[merkezID], curList[merkezID - 1].pos[i]))
					{
						solTerafSayisi = 3;
					}
					else {
						solTerafSayisi = 2;
					}
				}
				else if (objNum > 70 && objNum < 91) {
					if (isLeft(oyunHaritasi.roadList[roadID].pos[merkezID - 1], oyunHaritasi.roadList[roadID].pos[merkezID], curList[merkezID - 1].pos[i]))
					{
						solTerafSayisi = 5;
					}
					else
					{
						solTerafSayisi = 4;
					}
				}
			}
		}
		return solTerafSayisi;
    }

	// ****************************************************

    private bool isLeft(Vector2 p1, Vector2 p2, Vector2 p3)
	{
		//   Yonune gore obje sagda mi solda mi?

		return ((p2.x - p1.x) * (p3.y - p1.y) - (p2.y - p1.y) * (p3.x - p1.x)) > 0;
	}

	// ****************************************************

	private void trafficController() {
		// Density 1 allows 20 cars with a base delay of 5 seconds, density 3 allows 50 with 0.5,
		// and any other value allows 30 with 1.
		int araSayisi = 30;
		float araZamani = 1f;
		
		if (trafikYogunlugu == 1) {
			araSayisi = 20;
			araZamani = 5f;
		}
		if (trafikYogunlugu == 3) {
			araSayisi = 50;
			araZamani = 0.5f;
        }
		
		// At most one car is added per run, and only while the count is below the cap.
		if (totalNumCars < araSayisi) {
			generateNewCar();
		}
		// Reschedules itself with a random delay from half to double the base; density 2 waits
		// between 0.5 and 2 seconds.
		Invoke("trafficController", Random.Range(araZamani/2f, araZamani*2f));
	}

	// ****************************************************

	private int totalNumCars;


    /// <summary>
    /// Read only in Start, which begins traffic when it is set.
    /// </summary>
    public bool arabaUret;
	// ****************************************************

	private void generateNewCar() {
		// Collects candidate spawn spots as rows of road id and map point, one set for each window
		// end, then spawns a car at one picked at random.
		int[,] yolNo = new int[6, 2];

		int noktaSayisi = 0;
		int bagliYolID;
		int parcaSayisi = oyunHaritasi.roadList[currentRoadID].pos.Length;
		// An end in the free range, points k+1 to Length-k-2, is itself a candidate. An end at or
		// before point k uses every other road at endNode1, and any other end uses the other roads
		// at endNode2.
		if (endPoint1 > kavsagaBagliParcaSayisi && endPoint1 < parcaSayisi - kavsagaBagliParcaSayisi - 1)
		{
			yolNo[noktaSayisi, 0] = currentRoadID;
			yolNo[noktaSayisi, 1] = endPoint1;
			noktaSayisi++;
		}
		else if (endPoint1 < kavsagaBagliParcaSayisi + 1)
		{
			int eNo = oyunHaritasi.roadList[currentRoadID].endNode1;
			for (int j = 0; j < oyunHaritasi.nodeList[eNo].connections.GetLength(0); j++)
			{
				bagliYolID = oyunHaritasi.nodeList[eNo].connections[j, 1];
				if (bagliYolID != currentRoadID)
				{
					yolNo[noktaSayisi, 0] = bagliYolID;
					if (oyunHaritasi.roadList[bagliYolID].endNode1 == eNo) {
						// On roads leaving the junction, the spawn point is the last of the
						// junction-attached pieces, the streamed end of that road.
						yolNo[noktaSayisi, 1] = kavsagaBagliParcaSayisi;
					}
					else {
						// Roads ending at the node use the mirrored point Length-k-1, which is 36
						// for k = 3 and 40 points.
						yolNo[noktaSayisi, 1] = oyunHaritasi.roadList[bagliYolID].pos.Length - kavsagaBagliParcaSayisi - 1;
					}
					
					noktaSayisi++;
				}
			}
		}
		else
		{
			int eNo = oyunHaritasi.roadList[currentRoadID].endNode2;
			for (int j = 0; j < oyunHaritasi.nodeList[eNo].connections.GetLength(0); j++)
			{
				bagliYolID = oyunHaritasi.nodeList[eNo].connections[j, 1];
				if (bagliYolID != currentRoadID)
				{
					yolNo[noktaSayisi, 0] = bagliYolID;
					if (oyunHaritasi.roadList[bagliYolID].endNode1 == eNo)
					{
						yolNo[noktaSayisi, 1] = kavsagaBagliParcaSayisi;
					}
					else
					{
						yolNo[noktaSayisi, 1] = oyunHaritasi.roadList[bagliYolID].pos.Length - kavsagaBagliParcaSayisi - 1;
					}
					noktaSayisi++;
				}
			}
		}

		// If both ends face the same node, as on a short road, that node's roads appear twice and
		// are twice as likely to be picked.
		if (endPoint2 > kavsagaBagliParcaSayisi && endPoint2 < parcaSayisi - kavsagaBagliParcaSayisi - 1)
		{
			yolNo[noktaSayisi, 0] = currentRoadID;
			yolNo[noktaSayisi, 1] = endPoint2;
			noktaSayisi++;
		}
		else if (endPoint2 < kavsagaBagliParcaSayisi + 1)
		{
			int eNo = oyunHaritasi.roadList[currentRoadID].endNode1;
			for (int j = 0; j < oyunHaritasi.nodeList[eNo].connections.GetLength(0); j++)
			{
				bagliYolID = oyunHaritasi.nodeList[eNo].connections[j, 1];
				if (bagliYolID != currentRoadID)
				{
					yolNo[noktaSayisi, 0] = bagliYolID;
					if (oyunHaritasi.roadList[bagliYolID].endNode1 == eNo)
					{
						yolNo[noktaSayisi, 1] = kavsagaBagliParcaSayisi;
					}
					else
					{
						yolNo[noktaSayisi, 1] = oyunHaritasi.roadList[bagliYolID].pos.Length - kavsagaBagliParcaSayisi - 1;
					}

					noktaSayisi++;
				}
			}
		}
		else
		{
			int eNo = oyunHaritasi.roadList[currentRoadID].endNode2;
			for (int j = 0; j < oyunHaritasi.nodeList[eNo].connections.GetLength(0); j++)
			{
				bagliYolID = oyunHaritasi.nodeList[eNo].connections[j, 1];
				if (bagliYolID != currentRoadID)
				{
					yolNo[noktaSayisi, 0] = bagliYolID;
					if (oyunHaritasi.roadList[bagliYolID].endNode1 == eNo)
					{
						yolNo[noktaSayisi, 1] = kavsagaBagliParcaSayisi;
					}
					else
					{
						yolNo[noktaSayisi, 1] = oyunHaritasi.roadList[bagliYolID].pos.Length - kavsagaBagliParcaSayisi - 1;
					}
					noktaSayisi++;
				}
			}
		}

		int selec = Random.Range(0, noktaSayisi);
		// The car is created 30 units below the origin and placed by initCarPos. The third
		// argument is randomly -1 or 1 and the fifth is 1 or 2, because the integer Random.Range
		// excludes its upper bound.
		Transform newCar = Instantiate(carPrefabs[Random.Range(0,carPrefabs.Length)], Vector3.zero - 30f * Vector3.up, Quaternion.identity);
		newCar.gameObject.GetComponent<carIntelligence>().initCarPos(yolNo[selec, 0],yolNo[selec,1],Random.Range(0,2) * 2 - 1,Random.Range(16f,33f),Random.Range(1,3));
		// The Cars tag makes checkCenterDistance shift this car along with the world.
		newCar.gameObject.tag = "Cars";
		// The count only falls through decrementNumCars, so trafficController's cap depends on
		// that being called.
		totalNumCars++;
	}

	// ****************************************************

	public void decrementNumCars() {
		totalNumCars--;
	}

	// Kaydedilen veriler (1) --> yol no, (2) --> parca no(son nokta hariç), (3) --> kamyonun yonu

	// ****************************************************

	private void kaydet(int n, int deger){
		// Each call flushes PlayerPrefs with Save, so one window change writes storage three
		// times.
		PlayerPrefs.SetInt("Pos" + n, deger);
		PlayerPrefs.Save();
	}

	// ****************************************************

	private int oku(int n) {
		// A missing key returns 0, which Start treats as no saved position.
		return PlayerPrefs.GetInt("Pos" + n);
	}

	// ****************************************************

	private int kytOku(int n) {
		// Also defaults to 0, which Start maps to view level 0 and to the default traffic density.
		return PlayerPrefs.GetInt("Kyt" + n);
	}
}
