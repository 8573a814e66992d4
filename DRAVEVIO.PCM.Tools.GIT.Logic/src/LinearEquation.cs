using System;
using DRAVEVIO.PCM.DataTypes;

namespace DRAVEVIO.PCM.Tools.GIT.Logic
{
    /// <summary>
    /// This is the matrix class
    /// T will be double or complex number
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Matrix<T> where T : new()
    {
        private T[,] A;
        private int noOfRows;
        private int noOfColumns;

        /// <summary>
        /// constructor for Matrix class
        /// </summary>
        /// <param name="noOfRows"></param>
        /// <param name="noOfColumns"></param>
        public Matrix(int noOfRows, int noOfColumns)
        {
            this.noOfRows = noOfRows;
            this.noOfColumns = noOfColumns;
            InitializeMatrix();
        }

         /// <summary>
        /// The default matrix, A(x,y)=0
        /// </summary>
        private void InitializeMatrix()
        {
            // Filling each cell with new T() gives every cell its own zero value; for a reference
            // type T the default would be null.
            A = new T[noOfRows, noOfColumns];
            for (int i = 0; i < noOfRows; i++)
            {
                for (int j = 0; j < noOfColumns; j++)
                {
                    A[i, j] = new T();
                }
            }
        }

        /// <summary>
        /// indexer for the T object
        /// </summary>
        public T this[int i, int j]
        {
            get
            {
                if ((i < 0 || i >= noOfRows) && (j < 0 || j >= noOfColumns))
                {
                    return new T();
                }
                return A[i, j];
            }

            set
            {
                if ((i >= 0 && i < noOfRows) || (j >= 0 && j < noOfColumns))
                {
                    A[i, j] = value;
                }
            }
        }
    }

    /// <summary>
    /// This is the Linear Equation Class
    /// T can be double or complex 
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class LinearEquation<T> where T : new()
    {
         private Calculator<T> cal;
         private int noOfEquations = 2;

        /// <summary>
        /// Constructor
        /// </summary>
        public LinearEquation()
        {
            T sample = new T();
            if (sample is double || sample is int || sample is float)
            {
                // The `as` cast picks the arithmetic implementation that matches T.
                cal = (new DRAVEVIO.PCM.Tools.GIT.Logic.Double.Calculator() as Calculator<T>) ?? (new DRAVEVIO.PCM.Tools.GIT.Logic.Int32.Calculator() as Calculator<T>) ?? (new DRAVEVIO.PCM.Tools.GIT.Logic.Float.Calculator() as Calculator<T>);
            }
            else if (sample is ComplexNumber)
            {
                cal = new DRAVEVIO.PCM.Tools.GIT.Logic.ComplexNumbers.Calculator() as Calculator<T>;
            }
        }

        /// <summary>
        /// This method calculates the determinant for matrix T
        /// T cn be double or ComplexNumber
        /// </summary>
        private T GetDeterminant(Matrix<T> A)
        {
            T temp = new T();
            // This is the 2x2 determinant A00*A11 - A01*A10; only the top-left 2x2 cells are read.
            temp = cal.Add(temp, cal.Multiply(A[0, 0], A[1, 1]));
            temp = cal.Subtract(temp, cal.Multiply(A[0, 1], A[1, 0]));
            return temp;
        }

        /// <summary>
        /// This method changes the column and replaces it with the constant matrix
        /// to get the diretminant for the constant matrix
        /// </summary>
        private void ChangeColumn(out Matrix<T> outMatrix, Matrix<T> inMatrix, Matrix<T> constantMatrix,
             int column)
        {
            // The result is a copy in which one column is replaced by the constants, as Cramer's
            // rule requires.
            outMatrix = new Matrix<T>(noOfEquations, noOfEquations);
            for (int i = 0; i < noOfEquations; i++)
            {
                for (int j = 0; j < noOfEquations; j++)
                {
                    if (column == j)
                    {
                        outMatrix[i, j] = constantMatrix[i, 0];
                    }
                    else
                    {
                        outMatrix[i, j] = inMatrix[i, j];
                    }
                }
            }
        }


        /// <summary>
        /// This method solves the linear equation
        /// Model: 
        ///       A11*X1+A12*X2=constA1
        ///       A21*X1+A22*X2=constA2
        /// </summary>
        /// <param name="coeffMatrix">This matrix is the coeffiecent matrix
        /// A = A11, A12
        ///     A21, A22
        /// </param>
        /// <param name="constantMatrix">Constant Matrix 
        /// constants=  A constA1
        ///            B constA2
        /// </param>
        /// <param name="resultMatrix"> Result matrix
        /// result =    X1
        ///             X2
        /// </param>
        public void SolveEquations(out Matrix<T> resultMatrix, Matrix<T> coeffMatrix,
             Matrix<T> constantMatrix)
        {
            // This uses Cramer's rule: Xi = det(A with column i replaced by the constants) /
            // det(A). For example, A=[[2,1],[1,3]] with constants [5,10] gives det=5, X1=5/5=1 and
            // X2=15/5=3.
            resultMatrix = new Matrix<T>(noOfEquations, 1);
            try
            {
                T coeffDeterminant = GetDeterminant(coeffMatrix);
                for (int i = 0; i < noOfEquations; i++)
                {
                    Matrix<T> newMatrix = new Matrix<T>(noOfEquations, noOfEquations);
                    ChangeColumn(out newMatrix, coeffMatrix, constantMatrix, i);
                    T determinant = GetDeterminant(newMatrix);
                    // The result for a zero coefficient determinant depends on the Calculator's
                    // Divide.
                    resultMatrix[i, 0] = cal.Divide(determinant, coeffDeterminant);
                }
            }
            catch
            {
                throw;
            }
        }
    }

    /// <summary>
    /// This is the calculator class
    /// This is the base class for Double class and ComplexNumber class
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class Calculator<T>
    {
        /// <summary>
        /// abstract Add method
        /// </summary>
        public abstract T Add(T a, T b);

        /// <summary>
        /// abstract Subtract method
        /// </summary>
        public abstract T Subtract(T a, T b);

        /// <summary>
        /// abstract Multiply method
        /// </summary>
        public abstract T Multiply(T a, T b);

        /// <summary>
        /// abstract Divide method
        /// </summary>
        public abstract T Divide(T a, T b);
    }
}
