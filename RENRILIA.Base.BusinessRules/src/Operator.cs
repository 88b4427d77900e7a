/*
 * Business rules for operator accounts: lookups by ID or condition, a fuzzy search, password
 * checking against a salted hash, and saves. Each read opens an Operators or OperatorRoles
 * data-access object in a using block, and the Get methods swap a null result for an empty
 * dataset. The three-argument Update first stamps new child rows with sequence IDs and the
 * operator's ID. It then writes the operator, its role links and its default windows in one SQL
 * transaction on a connection it owns. It reports failure as false and accepts dataset changes
 * only after a commit.
 */
using System;
using System.Data;
using System.Data.SqlClient;


using RENRILIA.Base.Common;
using RENRILIA.Base.DataAccess;
using RENRILIA.Base.Common.Data;
using RENRILIA.Base.SystemFrameworks;

namespace RENRILIA.Base.BusinessRules
{
	/// <summary>
	/// Operator 的摘要说明。
	/// 2007/12/14 修改
	/// DataAccess类的用using引入,使这些类的Dispose方法可以被执行，从而保证连接都被释放
	/// 2008/01/25 修改
	/// Update功能忘记写功能
	/// </summary>
	public class Operator
	{
		public Operator()
		{
		}

		/// <summary>
		/// 生成NextOperatorRoleID
		/// </summary>
		/// <returns></returns>
		public string NextOperatorRoleID()
		{
			Seq seq=new Seq();
			int num=seq.GetNextValue("OperatorRoleID");
			// The counter is zero-padded to four digits behind the prefix, e.g. 7 gives "OR0007".
			return "OR"+num.ToString("0000");
		}

		/// <summary>
		/// 验证操作员ID是否重复
		/// </summary>
		/// <returns>false-重复,true其他</returns>
		public bool VerifyOpertorID(string id)
		{
			OperatorData operatorData;
			using(Operators operators=new Operators())
			{
				operatorData=operators.LoadOperatorByOperatorID(id);
			}
			// Returns true when the ID is free, that is, when no Operator row was found for it.
			int rowCount=operatorData.Tables["Operator"].Rows.Count;
			if(rowCount<1)
			{
				return true; 	
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// 根据登陆名称密码验证，
		/// </summary>
		/// <param name="userName"></param>
		/// <param name="passwd"></param>
		/// <returns>验证通过的User--可以找出Hash值的某个User;验证失败的User--不可以找出Hash值</returns>
		public bool VerifyAccount(string userName, string passwd)
		{
			OperatorData operatorData;
			using(Operators operators=new Operators())
			{
				// The login name is looked up as the OperatorID.
				operatorData=operators.LoadOperatorByOperatorID(userName);
			}
			int rowCount=operatorData.Tables["Operator"].Rows.Count;
			if(rowCount<1)
			{
				return false; 	
			}
			else
			{
				DataRow operatorRow=operatorData.Tables["Operator"].Rows[0];
				string strHashStoredInDB=GHelper.GetDBString(operatorRow["PasswdHash"]);
				string passwdSalt=GHelper.GetDBString(operatorRow["PasswdSalt"]);
				// The stored salt is prepended to the supplied password before hashing. The result
				// can only match a hash built in the same salt-first order.
				string strCalculatedHashValue=GHelper.HashString(passwdSalt+passwd);
				// string.Compare returns 0 only for equal strings, so any difference, including
				// letter case, fails the check.
				if(string.Compare(strHashStoredInDB, strCalculatedHashValue)!=0)
				{
					return false;
				}
				else
					return true;
			}//end else
		}

		/// <summary>
		/// 根据operator查找Operator及其OperatorRole
		/// 2007/12/14修改
		/// 避免null返回
		/// </summary>
		/// <param name="id"></param>
		/// <returns>OperatorData</returns>
		public OperatorData GetOperatorByOperatorID(string id)
		{
			OperatorData operatorData;
			try
			{
				using(Operators operators=new Operators())
				{
					operatorData=operators.LoadOperatorByOperatorID(id);
				}
				// A null from the loader becomes an empty OperatorData, so callers never receive
				// null.
				if(null==operatorData)
				{
					operatorData=new OperatorData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return operatorData;			
		}

		/// <summary>
		/// 根据operator查找OperatorRole
		/// 2007/12/14修改
		/// 避免null返回
		/// </summary>
		/// <param name="id"></param>
		/// <returns>OperatorRoleData</returns>
		public OperatorRoleData GetOperatorRoleByOperatorID(string id)
		{
			OperatorRoleData operatorRoleData;
			try
			{
				using(OperatorRoles operatorRoles=new OperatorRoles())
				{
					// Role links are matched by OperatorID, with quotes in id doubled before it is
					// embedded in the condition.
					operatorRoleData=operatorRoles.LoadOperatorRoleByCondition("WHERE OperatorID='"+SqlValue.Escape(id)+"'");
				}
				if(null==operatorRoleData)
				{
					operatorRoleData=new OperatorRoleData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return operatorRoleData;		
		}

		/// <summary>
		/// 通过条件查询
		/// 2007/12/12新增
		/// 2007/12/14修改
		/// </summary>
		/// <param name="condition"></param>
		/// <returns></returns>
		public OperatorData GetOperatorByCondition(string condition)
		{
			OperatorData operatorData;
			try
			{
				using(Operators operators=new Operators())
				{
					operatorData=operators.LoadOperatorByCondition(condition);
				}
				if(null==operatorData)
				{
					operatorData=new OperatorData();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			return operatorData;	
		}

		/// <summary>
		/// 模糊查询操作员
		/// </summary>
		/// <param name="queryFactor"></param>
		/// <param name="secuString"></param>
		/// <returns></returns>
		public OperatorData QueryOperator(string queryFactor, string secuString)
		{
			string likeString=" LIKE '%"+SqlValue.Escape(queryFactor)+"%'";
			string whereClause="OperatorID"+likeString;
			whereClause+=" OR Memo"+likeString;
			// The parentheses keep the OR alternatives together, so an appended security filter
			// applies to both of them.
			whereClause="WHERE ("+whereClause+")";
			if(null!=secuString && ""!=secuString)
				whereClause=whereClause+" AND "+secuString;
			// A fresh Operator instance is used only to run the condition query; the class holds
			// no state.
			OperatorData operatorData=new Operator().GetOperatorByCondition(whereClause);
			return operatorData;
		}


		/// <summary>
		/// 修改Operator数据
		/// 2007/12/12修改
		/// </summary>
		/// <param name="operatorData">Operator数据</param>
		/// <returns>true-成功;false-失败</returns>
		public bool Update(DataSet operatorData)
		{
			ApplicationAssert.CheckCondition(null!=operatorData ,
				"operatorData can't be null", ApplicationAssert.LineNumber);
			try
			{
				using(Operators operators=new Operators())
				{
					// This overload saves only the operator dataset and passes no transaction or
					// connection of its own.
					return operators.UpdateOperator(operatorData);
				}
			}
			catch(Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// 修改操作员数据
		/// </summary>
		/// <param name="operatorData"></param>
		/// <param name="operatorRoleData"></param>
		/// <param name="operatorDefaultWindowData"></param>
		/// <returns></returns>
		public bool Update(OperatorData operatorData, OperatorRoleData operatorRoleData, OperatorDefaultWindowData operatorDefaultWindowData)
		{
			ApplicationAssert.CheckCondition(null!=operatorData ,
				"operatorData can't be null", ApplicationAssert.LineNumber);
			// Exactly one operator row is required because new role rows below copy their
			// OperatorID from row 0.
			ApplicationAssert.CheckCondition(operatorData.Tables["Operator"].Rows.Count==1 ,
				"operatorData row count must be 1", ApplicationAssert.LineNumber);
			ApplicationAssert.CheckCondition(null!=operatorDefaultWindowData ,
				"operatorDefaultWindowData can't be null", ApplicationAssert.LineNumber);
			//获取sql连接及事务类
			SqlConnection conn=new SqlConnection(GConfiguration.ConnectionString);
			// tx stays null until BeginTransaction succeeds. The catch and finally blocks test
			// this before rolling back or disposing.
			SqlTransaction tx=null;

			//在提交之前为OperatorRole的增加行设置主键
			foreach(DataRow dataRow in operatorRoleData.Tables["OperatorRole"].Rows)
			{
				if(DataRowState.Added==dataRow.RowState)
				{
					// IDs are drawn from Seq before the transaction opens. They stay written into
					// the rows even if the save is later rolled back.
					dataRow["OperatorRoleID"]=NextOperatorRoleID();
					dataRow["OperatorID"]=operatorData.Tables["Operator"].Rows[0]["OperatorID"];
				}
			}

			//在提交之前为OperatorDefaultWindow的增加行设置主键
			foreach(DataRow dataRow in operatorDefaultWindowData.Tables[0].Rows)
			{
				if(DataRowState.Added==dataRow.RowState)
				{
					// Default-window rows are read from the first table by index rather than by
					// name. They only get an ID here; their OperatorID is not filled in.
					dataRow["OperatorDefaultWindowID"]=new OperatorDefaultWindow().NextOperatorDefaultWindowID();
				}
			}
			
			using(Operators operators=new Operators())
			{	
				using(OperatorRoles operatorRoles=new OperatorRoles())
				{
					using(OperatorDefaultWindows operatorDefaultWindows=new OperatorDefaultWindows())
					{
						bool resultFlag=false;
						try
						{
							//开启数据连接
							conn.Open();
							//开启事务
							tx=conn.BeginTransaction();

							//操作一
							resultFlag=operators.UpdateOperator(operatorData,tx,conn);
				
							//操作二
							resultFlag &=operatorRoles.UpdateOperatorRole(operatorRoleData, tx, conn);

							//操作三
							resultFlag&=operatorDefaultWindows.UpdateOperatorDefaultWindow(operatorDefaultWindowData, tx, conn);

							// The results are combined with &=, which does not short-circuit, so
							// all three updates run even after one reports false. Any false result
							// rolls the whole transaction back.
							if(resultFlag==true)
							{
								//提交事务
								tx.Commit();

								//执行AcceptChanges
								operatorData.AcceptChanges();
								// AcceptChanges runs only after Commit. On failure the datasets
								// keep their pending changes, and a retry re-sends them with newly
								// drawn IDs for rows that are still Added.
								operatorRoleData.AcceptChanges();
								operatorDefaultWindowData.AcceptChanges();
						
								return true;
							}
							else
							{
								tx.Rollback();
								return false;
							}
						}
						catch
						{
							//回滚事务
							if(tx!=null) tx.Rollback();

							// Any exception is swallowed. The transaction is rolled back if it was
							// started, and the caller only sees false.
							return false;
						}
						finally
						{
							//释放事务类
							if(tx!=null) tx.Dispose();
				
							//关闭数据连接
							conn.Close();
							//释放数据连接
							conn.Dispose();
						}
					}//end using
				}//end using
			}//end using


		}//end method

	}
}
