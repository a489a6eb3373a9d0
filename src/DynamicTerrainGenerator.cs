/*
 * Streams a 3x3 block of terrain mesh tiles out of a 16-bit height map so that the block follows a
 * camera. initDynamicTerrainGenerator loads the map into hMap and builds every tile at once. After
 * that, Update compares the camera with the centre sample, moves the centre when the gap passes a
 * threshold, and rebuilds one tile per frame. MeshGenerator turns a window of samples into
 * MeshData, which is converted with CreateMesh and shared between each filter and its parent
 * collider.
 */
using System.IO;
using UnityEngine;

public class DynamicTerrainGenerator : MonoBehaviour
{
    private FileInfo fi;
    private int heightMapWidth = 4096;
    private int heightMapHeight = 1964;
    private int subMeshSize = 32;
    private float gridSize = 42.42f;
    private float heightCoeff = 0.1f;
    private float submeshWidth;
    private short[,] hMap;
    /// <summary>
    /// Needs at least tileSize*tileSize entries. Entry i*tileSize+j holds the tile at column offset
    /// i and row offset j, and each entry needs a MeshCollider on itself or on a parent.
    /// </summary>
    public MeshFilter[] mf;
    private int tileSize = 3;
    public Transform camObj;
    private int currentXTile;
    private int currentYTile;
    /// <summary>
    /// Counts tiles rebuilt in the current pass. The starting value of 999 is at least
    /// tileSize*tileSize, so no pass is pending until a move resets it to 0.
    /// </summary>
    private int parcaSayaci = 999;
    /// <summary>
    /// 1 rebuilds tiles in index order and -1 in reverse order. The sign comes from the last move.
    /// </summary>
    private int updateYonu = 1;
    private mapManager mapYonet;

    // Use this for initialization
    private void Start()
    {

    }

    public void initDynamicTerrainGenerator()
    {
        mapYonet = GameObject.Find("YonetimMerkezi").GetComponent<mapManager>();
        int i;
        int j;

        submeshWidth = subMeshSize * gridSize;

        TextAsset textFile = Resources.Load("MapData/TurkeyHeightMap") as TextAsset;
        byte[] bytes = textFile.bytes;

        hMap = new short[heightMapWidth, heightMapHeight];
        int offset = 0;
        for (i = 0; i < heightMapWidth; i++)
        {
            for (j = 0; j < heightMapHeight; j++)
            {
                // Each sample is two bytes with the low byte first. Columns are outermost, so the
                // asset must hold at least 4096*1964*2 bytes.
                hMap[i, j] = (short)(bytes[offset++] + (bytes[offset++] * 256f));
            }
        }
        ilkTerrainParcasi();
    }

    /// <summary>
    /// Takes effect only on the next ilkTerrainParcasi call, which recomputes submeshWidth. Level 0
    /// gives 16, level 1 gives 24, and any other level gives 32.
    /// </summary>
    public void setSubmeshSize(int gorusAlanSeviyesi)
    {
        if (gorusAlanSeviyesi == 0)
            subMeshSize = 16;
        else if (gorusAlanSeviyesi == 1)
            subMeshSize = 24;
        else
            subMeshSize = 32;
    }

    public void ilkTerrainParcasi()
    {
        submeshWidth = subMeshSize * gridSize;
        calculateInitMapPoints(heightMapWidth, heightMapHeight, new Vector2(camObj.position.x - mapYonet.getOffset().x, camObj.position.z - mapYonet.getOffset().z), gridSize);
        terrainTekSeferdeOlustur();
    }

    void calculateInitMapPoints(int mapWidth, int mapHeight, Vector2 pos, float gridSize)
    {
        // The map is centred on the origin, so topLeftX is about -86853.45. For pos.x = 0, (0 +
        // 86853.45) / 42.42 = 2047.5, which ceils to column 2048.
        float topLeftX = (mapWidth - 1) / -2f * gridSize;
        float topLeftY = (mapHeight - 1) / -2f * gridSize;

        /** Find the vertex closest to the observer, and make that our start if looking at terrain **/

        currentXTile = Mathf.CeilToInt((pos.x - topLeftX) / gridSize);
        currentYTile = Mathf.CeilToInt((pos.y - topLeftY) / gridSize);

    }

    void terrainTekSeferdeOlustur()
    {
        int index = 0, initialXTile, initialYTile;

        for (int i = 0; i < tileSize; i++)
        {
            for (int j = 0; j < tileSize; j++)
            {
                index = i * tileSize + j;
                // tileSize/2 is 1, so i = 0..2 gives offsets of -32, 0 and 32 samples at size 32.
                // This places the tile centres one submesh apart around the current sample.
                initialXTile = (i - tileSize / 2) * subMeshSize;
                initialYTile = (j - tileSize / 2) * subMeshSize;
                mf[index].sharedMesh = MeshGenerator.GenerateTerrainMeshPart(hMap, heightCoeff,
                    currentXTile + initialXTile, subMeshSize, currentYTile + initialYTile, subMeshSize, gridSize).CreateMesh();
                mf[index].GetComponentInParent<MeshCollider>().sharedMesh = mf[index].sharedMesh;
            }
        }
    }

    void terrainGuncelle()
    {
        // Rebuilds at most one tile per call, and only while a pass is unfinished.
        if (parcaSayaci < tileSize * tileSize)
        {
            int index = parcaSayaci;
            if (updateYonu == -1)
            {
                // In reverse order, counter 0 maps to index 8 and counter 8 maps to index 0.
                index = tileSize * tileSize - parcaSayaci - 1;
            }
            int i = index / tileSize;
            int j = index % tileSize;
            int initialXTile = (i - tileSize / 2) * subMeshSize;
            int initialYTile = (j - tileSize / 2) * subMeshSize;
            mf[index].sharedMesh = MeshGenerator.GenerateTerrainMeshPart(hMap, heightCoeff, currentXTile + initialXTile, subMeshSize,
                currentYTile + initialYTile, subMeshSize, gridSize).CreateMesh();
            mf[index].GetComponentInParent<MeshCollider>().sharedMesh = mf[index].sharedMesh;
            parcaSayaci++;
        }

    }

    /// <summary>
    /// pos is expected in map space, with the offset already removed, as ilkTerrainParcasi does.
    /// All tiles are rebuilt at once and parcaSayaci is left as it is.
    /// </summary>
    public void reinitTerrain(Vector2 pos)
    {
        calculateInitMapPoints(heightMapWidth, heightMapHeight, pos, gridSize);
        terrainTekSeferdeOlustur();
    }

    void Update()
    {
        float computedStartX = (currentXTile - heightMapWidth / 2) * gridSize;
        float computedStartY = (currentYTile - heightMapHeight / 2) * gridSize;
        bool calcSonrasiTerrainGuncelle = false;

        // Movement is checked only when no pass is pending. A shift never starts while tiles from
        // the previous centre are still being rebuilt.
        if (parcaSayaci > tileSize * tileSize - 1)
        {
            Vector3 observerPosition, diff;
            int xDiff, yDiff;

            observerPosition = (camObj.position - mapYonet.getOffset());
            diff = observerPosition - new Vector3(computedStartX, 0, computedStartY);

            // The threshold is one eighth of a submesh: 32*42.42/8 = 169.68 units. For diff.x =
            // 400, xDiff is 2 and currentXTile grows by 2*32/8 = 8 samples.
            xDiff = (int)(diff.x / (submeshWidth / 8));
            if (xDiff != 0)
            {
                currentXTile = currentXTile + (xDiff * subMeshSize / 8);
                calcSonrasiTerrainGuncelle = true;
                if (xDiff > 0)
                {
                    updateYonu = 1;
                }
                else
                {
                    updateYonu = -1;
                }
            }
            else
            {
                // The Y axis is tested only when X did not move, so each frame shifts along at
                // most one axis.
                yDiff = (int)(diff.z / (submeshWidth / 8));
                if (yDiff != 0)
                {
                    currentYTile = currentYTile + (yDiff * subMeshSize / 8);
                    calcSonrasiTerrainGuncelle = true;
                    if (yDiff > 0)
                    {
                        updateYonu = 1;
                    }
                    else
                    {
                        updateYonu = -1;
                    }
                }

            }
        }

        if (calcSonrasiTerrainGuncelle)
        {
            parcaSayaci = 0;
        }

        // Runs every frame, so a pass over the 9 tiles spreads across 9 frames.
        terrainGuncelle();
    }
}

public static class MeshGenerator
{
    /// <summary>
    /// Builds the whole map as one mesh. World z falls as y rises, and the triangles are wound to
    /// match.
    /// </summary>
    public static MeshData GenerateTerrainMesh(short[,] heightMap, float heightMultiplier, float gridSize)
    {
        int width = heightMap.GetLength(0);
        int height = heightMap.GetLength(1);
        float topLeftX = (width - 1) / -2f * gridSize;
        float topLeftY = (height - 1) / 2f * gridSize;

        int vw = width;//gorunen kisim 
        MeshData meshData = new MeshData(vw, height);
        int vertexIndex = 0;

        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                meshData.vertices[vertexIndex] = new Vector3(topLeftX + x * gridSize, heightMap[x, y] * heightMultiplier, topLeftY - y * gridSize);
                meshData.uvs[vertexIndex] = new Vector2(x / (float)width, y / (float)height);

                if (x < width - 1 && y < height - 1)
                {
                    meshData.AddTriangle(vertexIndex, vertexIndex + vw + 1, vertexIndex + vw);
                    meshData.AddTriangle(vertexIndex + vw + 1, vertexIndex, vertexIndex + 1);
                }
                vertexIndex++;
            }
        }
        return meshData;
    }

    /// <summary>
    /// Takes samples from xStart - width/2 to xStart + width/2 inclusive, clamped to the map. Width
    /// 32 therefore gives 33 vertices per row. Here world z rises with y.
    /// </summary>
    public static MeshData GenerateTerrainMeshPart(short[,] heightMap, float heightMultiplier, int xStart, int width, int yStart, int height, float gridSize)
    {
        int fullWidth = heightMap.GetLength(0);
        int fullHeight = heightMap.GetLength(1);
        float topLeftX = (fullWidth - 1) / -2f * gridSize;
        float topLeftY = (fullHeight - 1) / -2f * gridSize;
        int yFirst = Mathf.Max(0, yStart - (height / 2));
        int yEnd = Mathf.Min(fullHeight, yStart + (height / 2) + 1);
        int xFirst = Mathf.Max(0, xStart - (width / 2));
        int xEnd = Mathf.Min(fullWidth, xStart + (width / 2) + 1);

        int modWidth = xEnd - xFirst;
        // Runs when clamping leaves no columns. It widens the bounds by one on whichever side
        // still lies inside the map.
        if (modWidth == 0)
        {
            if (xEnd == 0)
            {
                xEnd = 1;
            }
            else
            {
                xFirst -= 1;
            }
        }

        int modHeight = yEnd - yFirst;
        if (modHeight == 0)
        {
            if (yEnd == 0)
            {
                yEnd = 1;
            }
            else
            {
                yFirst -= 1;
            }
        }

        // vw is the row stride used to reach the vertex directly below in the triangle indices.
        int vw = modWidth;//gorunen kisim 
        MeshData meshData = new MeshData(modWidth, modHeight);
        int vertexIndex = 0;

        for (int y = yFirst; y < yEnd; y++)
        {
            for (int x = xFirst; x < xEnd; x++)
            {
                meshData.vertices[vertexIndex] = new Vector3(topLeftX + x * gridSize, heightMap[x, y] * heightMultiplier, topLeftY + y * gridSize);
                // UVs run from 0 to (n-1)/n across the window, not up to 1.
                meshData.uvs[vertexIndex] = new Vector2((float)(x - xFirst) / modWidth, (float)(y - yFirst) / modHeight);

                if (x < xEnd - 1 && y < yEnd - 1)
                {
                    // Each interior sample starts a grid cell that is split into two triangles.
                    // The cell's corners are vertexIndex, +1, +vw and +vw+1.
                    meshData.AddTriangle(vertexIndex, vertexIndex + vw, vertexIndex + vw + 1);
                    meshData.AddTriangle(vertexIndex + vw + 1, vertexIndex + 1, vertexIndex);
                }
                vertexIndex++;

            }
        }
        return meshData;
    }
}
