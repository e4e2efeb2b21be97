/*
 * Occupancy grid for the Tetris game, mapping each integer cell to the block Transform that fills
 * it. A piece's children tagged "Block" are tested with CanUse, then written in by PlaceShap. Full
 * rows are then removed, everything above shifts down one row, and each cleared row adds 100 to
 * Data.Instance.Score.
 */
using System.Collections.Generic;
using UnityEngine;

public class Model : MonoBehaviour
{
    public const int Max_Rows = 23;

    public const int Max_Columns = 10;

    /// <summary>
    /// Indexed [column, row]: x 0–9 and y 0–22, with row 0 at the bottom.
    /// </summary>
    Transform[,] map = new Transform[Max_Columns, Max_Rows];


    float t = 0.5f;

    // 闪烁
   public List<GameObject> shanplan = new List<GameObject>();


    void Update()
    {
      
    }

    //判断能否使用
    public bool CanUse(Transform t)
    {
        foreach (Transform block in t)
        {
            if (block.tag != "Block")
                continue;

            //取整
            Vector2 pos = block.position.Round();

            //能否放置方块
            if (!isInsideMap(pos))
                return false;

            // Using the rounded position keeps float drift from placing a block in the wrong cell.
            if (map[(int)pos.x, (int)pos.y] != null)
                return false;
        }
        return true;
    }

    //出界判断
    private bool isInsideMap(Vector2 pos)
    {
        // Checks only the left, right and bottom edges.
        return pos.x >= 0 && pos.x < Max_Columns && pos.y >= 0;
    }



    //放置方块
    public bool PlaceShap(Transform t)
    {
        foreach (Transform block in t)
        {
            if (block.tag != "Block")
                continue;
            Vector2 pos = block.position.Round();
            map[(int)pos.x, (int)pos.y] = block;
        }
        // Returns true when at least one row was cleared.
        return CheckMap();
    }


    //GameOver
    public bool isGameOver()
    {
        // Any block in columns 3–6 of row 18 ends the game.
        for (int col = 3; col < 7; col++)
        {
            if (map[col, 18] != null)
                return true;
        }
        return false;
    }

    //消除检查
    private bool CheckMap()
    {
        int clearedRow = 0;

        for (int row = 0; row < Max_Rows; row++)
        {
            bool clear = CanClear(row);
            if (clear)
            {
                Data.Instance.Score += 100;

                clearedRow += 1;

                Clear(row);

                MoveDown(row + 1);
                // Rows above have dropped into this index, so it is checked again. For example, if
                // rows 0 and 1 are full, clearing 0 moves the old row 1 down to 0, and the next
                // pass clears it too.
                row--;

                GameObject.Find("Audio").GetComponent<Audio_Ctrl>().clear_();
            }
        }

        if (clearedRow > 0)
        {
            return true;
        }
        else
            return false;
    }

    private bool CanClear(int row)
    {
        for (int col = 0; col < Max_Columns; col++)
        {
            if (map[col, row] == null)
                return false;
        }
        return true;
    }

    //方块消除
    private void Clear(int row)
    {
        for (int col = 0; col < Max_Columns; col++)
        {
            Destroy(map[col, row].gameObject);

            map[col, row] = null;
        }
    }



    //往下移动
    private void MoveDown(int row)
    {
        for ( int i = row; i < Max_Rows;i++)
        {
            MoveDownRow(i);
        }
    }

    //往下移动一行
    private void MoveDownRow(int row)
    {
        for (int col = 0; col < Max_Columns; col++)
        {
            if (map[col, row] != null)
            {
                // The map entry and the block's transform move together, keeping the grid and the
                // scene in step.
                map[col, row - 1] = map[col, row];
                map[col, row] = null;
                map[col, row - 1].position += new Vector3(0, -1, 0);
                
            }
        }
    }
}
