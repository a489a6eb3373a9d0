/*
 * Drives one traffic car over the road graph held by Harita, following a quadratic Bezier curve
 * through points of its current road segment, shifted sideways into a lane. At a road's end,
 * getTurnPoint picks a road connected at the end node. Update moves the car toward targetWaypoint,
 * FixedUpdate casts forward rays that set the speed it eases toward, and the first collision hands
 * the body to physics until TekrarHareketEt finds it settled. Removal goes through sayidanDus,
 * which lowers mapManager's car count once.
 */
using UnityEngine;

public class carIntelligence : MonoBehaviour
{
    public int currentRoadID = 2;
    public int currentRoadSegment = 4;
    /// <summary>
    /// Direction along the road's point list: +1 walks toward the last index, -1 toward index 0;
    /// Start may flip it and getTurnPoint resets it from the entry end.
    /// </summary>
    int yon = -1;

    Transform[] wheelList;
    Transform carBody;

    float carSize;
    float colliderOffset;
    float carHalfWidth;

    Vector2 n1;
    Vector2 n2;
    Vector2 n3;

    float bodyAngle;

    /// <summary>
    /// Current speed; updatePos eases it toward hedefHiz, which objectControl sets from obstacles
    /// and getTurnPoint lowers at junctions.
    /// </summary>
    float anlikHiz;
    float normalHiz = 30;
    bool beklemeBasladi = false;
    float hedefHiz;
    public bool carpti = false; //carpma verisetindeki muhabbet aradigi bilgi icin..bu aslinda reset fonksiyonudur

    Rigidbody carRB;

    Transform userCar;

    public Vector3 targetWaypoint;
    Vector3 curDirection;

    public GameObject[] colorChangingParts;
    public Color[] colorArray;

    /// <summary>
    /// Obstacle rays see every layer except 8, 9, 11, 12 and 13; getHeight uses layer 8 alone.
    /// </summary>
    int layerMask;
    /// <summary>
    /// Lane number in the sideways distance seritOffset + (curSerit - 0.5) * seritWidth: lane 1
    /// sits 3.2 + 0.5 * 3.9 = 5.15 units from the road line, lane 2 at 9.05.
    /// </summary>
    float curSerit = 1f;
    Vector2 laneOffset;
    Vector2 nextP_back;
    Vector2 nextP;
    Harita oyunHaritasi;
    mapManager mapYonet;
    qq qq;
    bool gamePaused;

    /// <summary>
    /// How close the car must get to targetWaypoint before taking the next: 5 on a road segment, 2
    /// on a turn curve.
    /// </summary>
    float updateWaypointDistance = 5f;
    /// <summary>
    /// Curve parameter t; with stepSize 0.05, a curve begun at 0.01 yields about 20 waypoints.
    /// </summary>
    float targetPos = 0.5f;
    float stepSize = 0.05f;
    float seritWidth = 3.9f;
    float seritOffset = 3.2f;

    public GameObject stopLight;
    bool stopYaniyor;
    public GameObject farHalo;
    public GameObject farYuzey;
    bool farYaniyor = true;

    GameTimeController timeController;
    // Set when the car is removed, so the manager's count is lowered once for it.
    bool silindi;

    void Start()
    {
        stopuSondur();
        timeController = GameObject.Find("YonetimMerkezi").GetComponent<GameTimeController>();
        farKontrol();
        layerMask = ~((1 << 8) | (1 << 9) | (1 << 11) | (1 << 12) | (1 << 13));
        if (colorChangingParts.Length > 0) //varsa rastgele bir renk secer ve tum parcalari o renge boyar
        {
            Color renk = colorArray[Random.Range(0, colorArray.Length)];
            for (int i = 0; i < colorChangingParts.Length; i++)
            {
                colorChangingParts[i].GetComponent<Renderer>().material.color = renk;
            }
        }
        this.qq = GameObject.Find("AracOrganize").GetComponent<qq>();

        wheelList = new Transform[4];
        wheelList[0] = transform.Find("WFL");
        wheelList[1] = transform.Find("WFR");
        wheelList[2] = transform.Find("WRL");
        wheelList[3] = transform.Find("WRR");
        carBody = transform.Find("Body");
        userCar = GameObject.Find("car").transform;


        carSize = gameObject.GetComponent<BoxCollider>().size.z;
        colliderOffset = (gameObject.GetComponent<BoxCollider>().center.z / 2) + 0.1f;
        carHalfWidth = gameObject.GetComponent<BoxCollider>().size.x / 2;


        // The body starts kinematic without gravity so updatePos moves it directly; mass scales
        // with box volume, e.g. 2 x 1.5 x 4 gives 1200.
        carRB = gameObject.AddComponent<Rigidbody>();
        carRB.mass = 100 * gameObject.GetComponent<BoxCollider>().size.x * gameObject.GetComponent<BoxCollider>().size.y * gameObject.GetComponent<BoxCollider>().size.z;
        carRB.isKinematic = true;
        carRB.useGravity = false;
        carRB.interpolation = RigidbodyInterpolation.None;
        carRB.drag = 0.5f;
        carRB.angularDrag = 0.5f;
        carRB.collisionDetectionMode = CollisionDetectionMode.ContinuousSpeculative;

        hedefHiz = normalHiz;
        oyunHaritasi = GameObject.Find("YonetimMerkezi").GetComponent<Harita>();
        mapYonet = GameObject.Find("YonetimMerkezi").GetComponent<mapManager>();

        // The first curve comes from the spawn road and segment; getNextPoint then moves targetPos
        // from 0.5 to 0.55 and sets laneOffset and targetWaypoint.
        updateCurrentPoints();

        getNextPoint();
        // laneOffset points sideways toward the lane, so turning it 90 degrees gives the
        // heading.
        Vector2 carDir = rotateVector(laneOffset, 90);
        transform.rotation = Quaternion.LookRotation(new Vector3(carDir.x, 0, carDir.y));

        // Half of the cars facing within 60 degrees of the player car's heading turn around:
        // reversing yon and rebuilding the curve flips the tangent, moving laneOffset and the
        // waypoint to the other side.
        float diffAngle = Mathf.DeltaAngle(userCar.eulerAngles.y, transform.eulerAngles.y);
        if (Mathf.Abs(diffAngle) < 60 && Random.Range(0f, 1f) < .5f)
        {
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + 180, transform.eulerAngles.z);
            yon = -yon;
            updateCurrentPoints();
            getNextPoint();
        }
            

        // A 4.5-unit downward ray from 5 units above a point one unit behind the waypoint detects
        // anything occupying the spawn spot; on a hit the car removes itself instead of being
        // placed.
        RaycastHit hit;
        Vector3 rayOrigin = targetWaypoint - transform.forward + 5 * Vector3.up;
        Ray ray = new Ray(rayOrigin, -Vector3.up);
        if (Physics.Raycast(ray, out hit, 4.5f)) //4.5 ile bind bir oyunda 21 car kalmisti 4 kourera ile 25 arac temiz olustu. yani biraz buyutmek lazım. 4.5 ile de bir ara garip (hep ileri isaret eden kirik golge cubugu bir sekilde.. ileri orijine kacmaya calisiniyorlarmis gibi add->remove dongusune giricek gibi) oldu.
        {
            sayidanDus();
            Destroy(gameObject);
        }
        else
            transform.position = targetWaypoint - transform.forward; //' y' olay; ilk buraya konacak deger icin burasi en garanti cozum

        if (this.qq.ekrNo < 12 || this.qq.ekrNo == 19) //ana menu ve bard based video ?
        {
            sayidanDus();
            Destroy(gameObject);
        }

    }

    /// <summary>
    /// Destroy takes effect at the end of the frame and both Start and getHeight can remove the
    /// car, so silindi keeps the count from dropping twice.
    /// </summary>
    void sayidanDus()
    {
        if (!silindi) { silindi = true; mapYonet.decrementNumCars(); }
    }

    void stopuSondur()
    {
        stopLight.SetActive(false);
        stopYaniyor = false;
    }

    void stopuYak()
    {
        stopLight.SetActive(true);
        stopYaniyor = true;
    }

    /// <summary>
    /// At anlikHiz 30 and hedefHiz 29, 30 * 0.98 - 0.05 = 29.35 exceeds 29 and the brake light
    /// turns on; at hedefHiz 30 it goes off.
    /// </summary>
    void stopKontrol()
    {
        if (anlikHiz * 0.98f - .05f > hedefHiz)
        {
            if(!stopYaniyor)
                stopuYak();
        }
        else if (stopYaniyor)
            stopuSondur();
    }

    void fariSondur()
    {
        farHalo.SetActive(false);
        farYuzey.SetActive(false);
        farYaniyor = false;
    }

    void fariYak()
    {
        farHalo.SetActive(true);
        farYuzey.SetActive(true);
        farYaniyor = true;
    }

    /// <summary>
    /// Headlights are on when readGameTime() / 60 is above 17 or below 6 (1080 gives 18), otherwise
    /// off; the method reschedules itself every 10 seconds.
    /// </summary>
    void farKontrol()
    {
        if (timeController.readGameTime() / 60 > 17 || timeController.readGameTime() / 60 < 6)
        {
            if (!farYaniyor)
                fariYak();
        }
        else if(farYaniyor)
            fariSondur();

        Invoke("farKontrol", 10);
    }

    public void activateCar()
    {
        gamePaused = false;
    }
    public void deactivateCar()
    {
        gamePaused = true;
    }

    void Update()
    {
        if(!carpti)
        {
            if(!gamePaused)
                updatePos();
        }
        else
        {

            // After a crash physics moves the car: only body pitch is zeroed, waypoints still
            // advance as it passes them, and one TekrarHareketEt check is scheduled per 10-second
            // wait.
            carBody.localEulerAngles = new Vector3(0, carBody.localEulerAngles.y, carBody.localEulerAngles.z);
            curDirection = (targetWaypoint - transform.position);
            if (curDirection.magnitude < updateWaypointDistance)
                getNextPoint();
            
            if (!beklemeBasladi)
            {
                beklemeBasladi = true;
                Invoke("TekrarHareketEt", 10f);
            }
            
        }
    }

    void TekrarHareketEt()
    {
        // Resumes only once the car is almost still and its x and z tilt sum is under 30 degrees
        // either way; otherwise the flag is cleared so Update schedules another check in 10 s.
        if (carRB.velocity.magnitude < .1f && Mathf.Abs(Mathf.DeltaAngle(0, transform.eulerAngles.x)) + Mathf.Abs(Mathf.DeltaAngle(0, transform.eulerAngles.z)) < 30)
        {
            // Resuming restores kinematic control with both speeds at 0; updatePos stays idle
            // until objectControl eases hedefHiz above 0.1.
            layerMask = ~((1 << 8) | (1 << 9) | (1 << 11) | (1 << 12) | (1 << 13));
            carpti = false;
            carRB.isKinematic = true;
            carRB.useGravity = false;
            carRB.interpolation = RigidbodyInterpolation.None;
            carRB.velocity = Vector3.zero;
            anlikHiz = 0;
            hedefHiz = 0;
            beklemeBasladi = false;
        }
        else
        {
            beklemeBasladi = false;
        }
    }

    void FixedUpdate()
    {
        if(!carpti)
            objectControl();
    }

    /// <summary>
    /// These fields are read in Start, so they take effect only if set before it runs.
    /// </summary>
    public void initCarPos(int initRoadID, int initRoadSegment, int initYon, float initHiz, int initSerit)
    {
        currentRoadID = initRoadID;
        currentRoadSegment = initRoadSegment;
        yon = initYon;
        normalHiz = initHiz;
        curSerit = initSerit;
    }

    void updatePos()
    {
        if(hedefHiz>.1f)
        {
            // Pitch eases toward half the speed gap: accelerating from 10 toward 30 aims at 10
            // degrees, braking gives the opposite sign.
            bodyAngle = Mathf.Lerp(bodyAngle,(hedefHiz - anlikHiz) / 2, Time.deltaTime * 5);
            anlikHiz = Mathf.Lerp(anlikHiz, hedefHiz, Time.deltaTime * 3);
            curDirection = (targetWaypoint - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(curDirection), Time.deltaTime * 3);
            float mov = Mathf.Min(Time.deltaTime * anlikHiz, 5);
            transform.position += transform.forward * mov;

            for (int i = 0; i < 4; i++)
            {
                wheelList[i].Rotate(new Vector3(mov * 150, 0, 0));
            }
            // The next waypoint is taken with stepSize scaled by the reach distances this step
            // covers: mov 5 with reach 2 gives ceil(2.5) = 3, a step of 0.15, so long frames skip
            // ahead on the curve.
            if ( (curDirection.magnitude - mov) < updateWaypointDistance)
            {
                float savedStepSize = stepSize;
                stepSize *= Mathf.Ceil(Mathf.Abs(mov) / updateWaypointDistance);
                getNextPoint();
                stepSize = savedStepSize;
            }
        }
        else
        {
            anlikHiz = 0;
            bodyAngle = Mathf.Lerp(bodyAngle, 0, Time.deltaTime * 5);
        }

        stopKontrol();
        carBody.localEulerAngles = new Vector3(-bodyAngle, carBody.localEulerAngles.y, carBody.localEulerAngles.z);
    }

    public void getNextPoint()
    {

        targetPos = Mathf.Min(1, targetPos + stepSize);

        // The 0.999 test absorbs float error from repeated additions; a new curve starts at 0.01
        // so the sample 0.01 behind stays on it.
        if (targetPos > .999f)
        {
            targetPos = 0.01f;
            // The next segment is taken only while its index stays strictly inside the list, so
            // updateCurrentPoints can read both neighbours: with 6 points and yon +1, segment 3
            // moves to 4, but at 4 the car turns.
            if ((currentRoadSegment + yon) > 0 && (currentRoadSegment + yon) < oyunHaritasi.roadList[currentRoadID].pos.Length - 1)
            {
                updateWaypointDistance = 5;
                currentRoadSegment += yon;
                updateCurrentPoints();
            }
            else
            {
                updateWaypointDistance = 2; //.1f dusunce kavsak inmek icin beklerk ilgin bir tad yakaliyorlar
                getTurnPoint();
            }

        }

        // Two samples 0.01 apart give the tangent; rotating it -90 degrees and scaling by the lane
        // distance yields laneOffset.
        nextP_back = Bezier(targetPos - 0.01f, n1, n2, n3);
        nextP = Bezier(targetPos, n1, n2, n3);

        laneOffset = rotateVector((nextP - nextP_back).normalized * (seritOffset + (curSerit - .5f) * seritWidth), -90);

        Vector2 nPos = nextP + laneOffset;
        targetWaypoint = (new Vector3(nPos.x, getHeight(nPos), nPos.y)) + mapYonet.getOffset();
    }

    /// <summary>
    /// Casts from y = 7000 down 10000 units on layer 8 only; with no ground the car removes itself
    /// and 0 is returned.
    /// </summary>
    private float getHeight(Vector2 pos)
    {

        int layerMask = 1 << 8;
        RaycastHit hit;
        Ray ray = new Ray(new Vector3(pos.x, 7000, pos.y) + mapYonet.getOffset(), -Vector3.up);

        float height;
        if (Physics.Raycast(ray, out hit, 10000f, layerMask))
        {
            height = hit.point.y;
        }
        else
        {
            height = 0;
            sayidanDus();
            Destroy(gameObject);
        }
        return height;
    }

    /// <summary>
    /// Away from road ends, n1 and n3 are midpoints to the neighbouring points, so each curve ends
    /// where the next begins. On the first segment in travel direction the curve starts at the
    /// road's end point; on the last it ends at the far one.
    /// </summary>
    void updateCurrentPoints()
    {
        if (currentRoadSegment - yon == 0 || currentRoadSegment - yon == oyunHaritasi.roadList[currentRoadID].pos.Length - 1)
        {
            n1 = oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment - yon];
            n2 = oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment];
            n3 = (oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment] + oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment + yon]) / 2;
        }
        else if (currentRoadSegment + yon == 0 || currentRoadSegment + yon == oyunHaritasi.roadList[currentRoadID].pos.Length - 1)
        {
            n1 = (oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment - yon] + oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment]) / 2;
            n2 = oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment];
            n3 = oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment + yon];
        }
        else
        {
            n1 = (oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment - yon] + oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment]) / 2;
            n2 = oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment];
            n3 = (oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment] + oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment + yon]) / 2;
        }
    }

    void getTurnPoint()
    {
        int connectionNode;
        if (currentRoadSegment + yon == 0)
        {
            connectionNode = oyunHaritasi.roadList[currentRoadID].endNode1;
        }
        else
        {
            connectionNode = oyunHaritasi.roadList[currentRoadID].endNode2;
        }

        int forwardR = -1;
        int forwardSegment = -1;
        int rightR = -1;
        int rightSegment = -1;
        int leftR = -1;
        int leftSegment = -1;
        int backR = -1;
        int backSegment = -1;

        
        // Each road at the node is sorted by the signed angle from laneOffset, the car's sideways
        // vector, to the road's direction out of the node; a later road in a sector replaces an
        // earlier one, and exact 45 or 135 degrees fall to the last branch.
        for (int i = 0; i < oyunHaritasi.nodeList[connectionNode].connections.GetLength(0); i++)
        {
            Vector2 roadDir;
            float angleBetweenRoads;

            // entrySegment holds the connecting road's entry index, 0 or its last index.
            int entrySegment;
            if (oyunHaritasi.roadList[oyunHaritasi.nodeList[connectionNode].connections[i, 1]].endNode1 == connectionNode)
            {
                roadDir = (oyunHaritasi.roadList[oyunHaritasi.nodeList[connectionNode].connections[i, 1]].pos[1] - oyunHaritasi.roadList[oyunHaritasi.nodeList[connectionNode].connections[i, 1]].pos[0]);
                entrySegment = 0;
            }
            else
            {
                int arrayLength = oyunHaritasi.roadList[oyunHaritasi.nodeList[connectionNode].connections[i, 1]].pos.Length;
                roadDir = (oyunHaritasi.roadList[oyunHaritasi.nodeList[connectionNode].connections[i, 1]].pos[arrayLength-2] - oyunHaritasi.roadList[oyunHaritasi.nodeList[connectionNode].connections[i, 1]].pos[arrayLength - 1]);
                entrySegment = arrayLength - 1;
            }

            angleBetweenRoads = Vector2.SignedAngle(laneOffset, roadDir);
            if (Mathf.Abs(angleBetweenRoads) < 45)
            {
                forwardR = oyunHaritasi.nodeList[connectionNode].connections[i, 1];
                forwardSegment = entrySegment;
            }
            else if (angleBetweenRoads > 135 || angleBetweenRoads < -135)
            {
                backR = oyunHaritasi.nodeList[connectionNode].connections[i, 1];
                backSegment = entrySegment;
            }
            else if (angleBetweenRoads < 135 && angleBetweenRoads > 45)
            {
                rightR = oyunHaritasi.nodeList[connectionNode].connections[i, 1];
                rightSegment = entrySegment;
            }
            else
            {
                leftR = oyunHaritasi.nodeList[connectionNode].connections[i, 1];
                leftSegment = entrySegment;
            }
        }
        // The yon field is used here, so n1 is the node point the car is leaving.
        n1 = oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment + yon];
        // nextP and nextP_back still hold the old curve's end, so n2 lies 13.5 units beyond the
        // node along the old heading.
        n2 = n1 + ((nextP - nextP_back).normalized * 13.5f);
        // Lane 1 takes backR about 30% of the time, else the first found of right, back, forward,
        // left; other lanes take forwardR about 60%, else right, forward, back, left.
        if (curSerit == 1)
        {
            if (Random.Range(0f, 1f) > .7 && backR != -1)
            {
                currentRoadID = backR;
                currentRoadSegment = backSegment;
            }
            else if (rightR != -1)
            {
                currentRoadID = rightR;
                currentRoadSegment = rightSegment;
            }
            else if (backR != -1)
            {
                currentRoadID = backR;
                currentRoadSegment = backSegment;
            }
            else if (forwardR != -1)
            {
                currentRoadID = forwardR;
                currentRoadSegment = forwardSegment;
            }
            else
            {
                currentRoadID = leftR;
                currentRoadSegment = leftSegment;
            }
        }
        else
        {
            if (Random.Range(0f, 1f) > .4 && forwardR != -1)
            {
                currentRoadID = forwardR;
                currentRoadSegment = forwardSegment;
            }
            else if (rightR != -1)
            {
                currentRoadID = rightR;
                currentRoadSegment = rightSegment;
            }
            else if (forwardR != -1)
            {
                currentRoadID = forwardR;
                currentRoadSegment = forwardSegment;
            }
            else if (backR != -1)
            {
                currentRoadID = backR;
                currentRoadSegment = backSegment;
            }
            else
            {
                currentRoadID = leftR;
                currentRoadSegment = leftSegment;
            }
        }
        // Unless the chosen road is rightR, the target drops to a quarter of current speed but not
        // under 4: 30 gives 7.5, 12 gives 4.
        if (currentRoadID != rightR)
        {
            hedefHiz = Mathf.Max(4, anlikHiz / 4);
        }
        // The car enters at index 0 or the last index, so yon walks inward, and n3, that entry
        // point, ends the turn curve.
        if(currentRoadSegment > 0)
        {
            yon = -1;
        }
        else
        {
            yon = 1;
        }
        n3 = oyunHaritasi.roadList[currentRoadID].pos[currentRoadSegment];
    }

    void seritDegistir()
    {
        curSerit = 3-curSerit;
        Invoke("seritDegistir", Random.Range(5f, 20f));
    }

    Vector2 rotateVector(Vector2 v, float angle)
    {
        return new Vector2(v.x * cos(angle) - v.y * sin(angle), v.x * sin(angle) + v.y * cos(angle));
    }

    float sin(float a)
    {
        return Mathf.Sin(a * Mathf.Deg2Rad);
    }

    float cos(float a)
    {
        return Mathf.Cos(a * Mathf.Deg2Rad);
    }

    /// <summary>
    /// Repeated lerp: t = 0 gives a, t = 1 gives c, t = 0.5 gives (a + 2b + c) / 4, so the curve
    /// bends toward b without passing through it.
    /// </summary>
    Vector2 Bezier(float t, Vector2 a, Vector2 b, Vector2 c)
    {
        Vector2 r = Vector2.Lerp(a, b, t);
        Vector2 s = Vector2.Lerp(b, c, t);
        return Vector2.Lerp(r, s, t);
    }

    void objectControl()
    {
        float raycastLength = 30f;

        RaycastHit hit, hit2, hit3;
        // Rays start one unit up at the front left, middle and right, just past the collider, and
        // converge on one point 30 units ahead.
        Vector3 raySource1 = transform.position + transform.up - carHalfWidth * transform.right + transform.forward * (carSize / 2 + colliderOffset);
        Vector3 raySource2 = transform.position + transform.up + transform.forward * (carSize / 2 + colliderOffset);
        Vector3 raySource3 = transform.position + transform.up + carHalfWidth * transform.right + transform.forward * (carSize / 2 + colliderOffset);
        Vector3 rayTarget = transform.position + transform.forward * (carSize / 2 + raycastLength);
        Ray leftRay = new Ray(raySource1, rayTarget - raySource1);
        Ray rightRay = new Ray(raySource3, rayTarget - raySource3);
        Ray middleRay = new Ray(raySource2, rayTarget - raySource2);

        float leftRayLength = raycastLength;
        float rightRayLength = raycastLength;
        float middleRayLength = raycastLength;

        if (Physics.Raycast(leftRay, out hit, raycastLength, layerMask))
            leftRayLength = hit.distance;
        if (Physics.Raycast(rightRay, out hit2, raycastLength, layerMask))
            rightRayLength = hit2.distance;
        if (Physics.Raycast(middleRay, out hit3, raycastLength, layerMask))
            middleRayLength = hit3.distance;

        float shortestRayLength = Mathf.Min(Mathf.Min(leftRayLength, rightRayLength), middleRayLength);

        // The nearest hit sets the target 0.7 * (distance - 1.3): 11.3 gives 7, and under 1.3
        // gives a negative target that halts the car. A lower target applies at once, a higher one
        // eases in; with no hit it eases back toward normalHiz.
        if (shortestRayLength < raycastLength)
        {
            float obstacleSpeed = 0.7f * (shortestRayLength - 1.3f);
            if (obstacleSpeed < anlikHiz)
            {
                hedefHiz = obstacleSpeed;
            }
            else
            {
                hedefHiz = Mathf.Lerp(hedefHiz, obstacleSpeed, 0.3f * Time.deltaTime);
            }
        }
        else
        {
            hedefHiz = Mathf.Lerp(hedefHiz, normalHiz, 0.2f * Time.deltaTime);
        }
        
    }

    /// <summary>
    /// On first contact the car turns dynamic with gravity, keeps its current speed, and sets the
    /// other body's velocity along its forward to qq.hiz / 3.6; carpti blocks further handling
    /// until TekrarHareketEt clears it.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if(!carpti)
        {
            
            carpti = true;
            carRB.isKinematic = false;
            carRB.useGravity = true;
            carRB.interpolation = RigidbodyInterpolation.Interpolate;
            carRB.velocity = transform.forward * anlikHiz;
            collision.rigidbody.velocity = collision.transform.forward * this.qq.hiz/3.6f;
        }
        
    }
}
